/*
 * Holds the current score as a reactive value; each AddScore adds 1 plus any bonus, so AddScore(5)
 * adds 6.
 */
using HyperCasual;
using HyperCasual.User;
using UniRx;
using UnityEngine;

namespace Manager
{
    public class ScoreManager {
        private ReactiveProperty<int> score =new ReactiveProperty<int>() ;

        public ReactiveProperty<int> Score => score;

        
 
        public void AddScore()
        {
            score.Value += ScoreCalculator();
        }


		public void AddScore(int bonus)
        {
            score.Value += ScoreCalculator() + bonus;
        }

        public int ScoreCalculator()
        {
			return 1;
        }

        public void ResetScore()
        {

            var bestScore =   SettingsObject<UserDataManager>.Instance.GetBestScore();

            // Only a score above the stored best is registered, with zero continues; the score is
            // then zeroed either way.
            if (bestScore < score.Value)
            {
                            SettingsObject<UserDataManager>.Instance.RegisterScore(score.Value, 0);

            }
           score.Value = 0;
        }



}
}
