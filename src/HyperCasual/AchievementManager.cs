/*
 * Reports each listed achievement once, when the user's value for its type reaches the target;
 * login types are checked on login, the rest after games.
 */
using System.Collections.Generic;
using HyperCasual.User;
using UnityEngine;

namespace HyperCasual
{
    /// <summary>
    /// 目標に届いた実績を一度だけ報告します
    /// </summary>
    public class AchievementManager : SettingsObject<AchievementManager>
    {
        [SerializeField] private List<Achievement> achievements = new List<Achievement>();

        public void CheckLoginAchievements()
        {
            Check(true);
        }

        public void CheckGameAchievements()
        {
            Check(false);
        }

        private void Check(bool login)
        {
            foreach (var achievement in achievements)
            {
                var isLogin = achievement.type == Achievement.AchievementType.TotalLoginDays
                    || achievement.type == Achievement.AchievementType.ContinuousLoginDays;
                var reportedKey = "Achievement." + achievement.id;
                // Skipped when it belongs to the other group, is already marked in PlayerPrefs, or
                // is still below target; a value equal to target reports.
                if (isLogin != login || PlayerPrefs.HasKey(reportedKey)
                    || UserDataManager.Instance.GetCurrentValue(achievement.type) < achievement.target)
                {
                    continue;
                }
                // The mark is saved before reporting and whatever the callback receives, so a
                // report is never retried.
                PlayerPrefs.SetInt(reportedKey, 1);
                Social.ReportProgress(achievement.id, 100, success => { });
            }
        }
    }
}
