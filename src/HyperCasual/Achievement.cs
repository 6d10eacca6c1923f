/*
 * A serializable achievement entry: id names it when reported, type picks the user value checked,
 * and target is the value it must reach.
 */
using System;

namespace HyperCasual
{
    [Serializable]
    public class Achievement
    {
        public enum AchievementType
        {
            TotalGames,
            TotalLoginDays,
            ContinuousLoginDays,
            BestScore,
            TotalScore,
            BestSuperPlays,
            TotalSuperPlays,
            TotalContinueTimes
        }

        public string id;
        public AchievementType type;
        public int target;
    }
}
