/*
 * Keeps the player's lifetime statistics and login dates in one UserData object. That object is
 * loaded from encrypted PlayerPrefs on Init and written back after each change. Init must run
 * first, since every getter reads from that object. Login updates the day counters and
 * RegisterScore updates the game and score totals; both save and then trigger achievement checks,
 * and RegisterScore also sends analytics events. GetCurrentValue maps an achievement type to the
 * matching getter, so achievement code can read any statistic through one call.
 */
using System;
using System.Globalization;
using HyperCasual.Analytics;
using UnityEngine;

namespace HyperCasual.User
{
    /// <summary>
    /// ユーザーデータを管理するクラス
    /// ゲーム中にこのクラスの持つデータへのアクセスを頻繁に行うことは想定していません
    /// </summary>
    public class UserDataManager : SettingsObject<UserDataManager>, IInitializable
    {
        /// <summary>
        /// Games registered since this object was loaded; SaveData does not write it, so it is not
        /// persisted with the other counters.
        /// </summary>
        [NonSerialized]
        private int currentGames = 0;
        [NonSerialized]
        private UserData data;

        /// <summary>
        /// PlayerPrefs key for the encrypted UserData; LoadData, SaveData and ResetData all use it.
        /// </summary>
        private const string UserDataKey = "UserData";


        #region public methods

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Init()
        {
            // The flag is set before loading, so a second call returns here without reloading or
            // overwriting the data.
            if (IsInitialized)
            {
                return;
            }
            IsInitialized = true;
            LoadData();
            // A fresh UserData holds DateTime.MinValue, so this branch runs only for data that was
            // never stamped; it records the current time as the first login and saves at once.
            if (data.FirstLoginDate == DateTime.MinValue)
            {
                data.FirstLoginDate = DateTime.Now;
                SaveData();
            }
        }

        /// <summary>
        /// そのタイプに関連した情報を値型で返します 対応しない値は負値を返します
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public int GetCurrentValue(Achievement.AchievementType Type)
        {
            switch (Type)
            {
                case Achievement.AchievementType.TotalGames:
                    return GetTotalGames();
                case Achievement.AchievementType.TotalLoginDays:
                    return GetTotalLoginDays();
                case Achievement.AchievementType.ContinuousLoginDays:
                    return GetContinuousLoginDays();
                case Achievement.AchievementType.BestScore:
                    return GetBestScore();
                case Achievement.AchievementType.TotalScore:
                    return GetTotalScore();
                case Achievement.AchievementType.BestSuperPlays:
                    return GetBestSuperPlays();
                case Achievement.AchievementType.TotalSuperPlays:
                    return GetTotalSuperPlays();
                case Achievement.AchievementType.TotalContinueTimes:
                    return GetTotalContinues();
                default:
                    // Any type not listed yields -1 rather than throwing.
                    return -1;
            }
        }

        /// <summary>
        /// 今までプレイした回数を取得
        /// </summary>
        /// <returns></returns>
        public int GetTotalGames()
        {
            return data.TotalGames;
        }

        /// <summary>
        /// Games since load, as opposed to the saved lifetime total from GetTotalGames.
        /// </summary>
        public int GetCurrentGames()
        {
            return currentGames;
        }

        /// <summary>
        /// 総ログイン日数を取得
        /// </summary>
        /// <returns></returns>
        public int GetTotalLoginDays()
        {
            return data.TotalLoginDays;
        }

        /// <summary>
        /// 連続ログイン日数を取得
        /// </summary>
        /// <returns></returns>
        public int GetContinuousLoginDays()
        {
            return data.ContinuousLoginDays;
        }

        /// <summary>
        /// インストールしてからの秒数を取得
        /// </summary>
        /// <returns></returns>
        public float GetSecondsFromInstall()
        {
            // Measured from the first stamped login; for example, a first login exactly one day
            // ago gives 86400.
            return (float)(DateTime.Now - data.FirstLoginDate).TotalSeconds;
        }

        /// <summary>
        /// 最高スコアを取得
        /// </summary>
        /// <returns></returns>
        public int GetBestScore()
        {
            return data.BestScore;
        }

        public int GetTotalScore()
        {
            return data.TotalScore;
        }

        /// <summary>
        /// コンテニューした回数を取得
        /// </summary>
        /// <returns></returns>
        public int GetTotalContinues()
        {
            return data.TotalContinues;
        }

        /// <summary>
        /// 最大でスーパープレーをした回数を取得
        /// </summary>
        /// <returns></returns>
        public int GetBestSuperPlays()
        {
            return data.BestSuperPlays;
        }

        /// <summary>
        /// スーパープレーをした合計回数を取得
        /// </summary>
        /// <returns></returns>
        public int GetTotalSuperPlays()
        {
            return data.TotalSuperPlays;
        }

        /// <summary>
        /// ログイン時に実行するメソッド スコアを登録するとき(RegisterScore)と、ゲームスタート時に呼び出してください
        /// </summary>
        /// <returns></returns>
        public bool Login()
        {
            bool isNewDay = false;
            DateTime now = DateTime.Now;
            // Compares calendar dates only, so a login at 23:59 and another at 00:01 count as one
            // day apart. On the very first login LastLoginDate is MinValue, so days is large and
            // both counters end at 1.
            var days = (now.Date - data.LastLoginDate.Date).Days;
            if (days > 0)
            {
                isNewDay = true;
                data.TotalLoginDays++;
                // Exactly one day later extends the streak, and a gap of two or more restarts it
                // at 1, counting today. If the clock went backwards, days is negative and both
                // counters stay as they are.
                if (days == 1)
                {
                    data.ContinuousLoginDays++;
                }
                else if (days > 1)
                {
                    data.ContinuousLoginDays = 1;
                }
            }
            // Stamped on every call, even on the same day, so the next comparison is made against
            // the latest login.
            data.LastLoginDate = now;
            SaveData();
            AchievementManager.Instance.CheckLoginAchievements();
            return isNewDay;
        }


        /// <summary>
        /// Returns true only when score strictly beats the stored best; for example, with a best of
        /// 50, a score of 50 returns false and sends no best-score event.
        /// </summary>
        public bool RegisterScore(int score, int continueCount, int superplayCount = 0)
        {
            bool renewBestScore = false;
            currentGames++;
            data.TotalGames++;
            if (data.BestScore < score)
            {
                renewBestScore = true;
                data.BestScore = score;
            }
            data.TotalScore += score;
            if (data.BestSuperPlays < superplayCount)
            {
                data.BestSuperPlays = superplayCount;
            }
            data.TotalSuperPlays += superplayCount;
            // A continue count below 1 is treated as 0, both for the total and for the analytics
            // event below.
            if (continueCount >= 1)
            {
                data.TotalContinues += continueCount;
            }
            else
            {
                continueCount = 0;
            }
            SaveData();

            AnalyticsManager.Instance.SendEvent(DefaultEventKeys.PostScoreKey, score, continueCount, superplayCount);
            if (renewBestScore)
            {
                AnalyticsManager.Instance.SendEvent(DefaultEventKeys.PostBestScoreKey, score);
            }
            AchievementManager.Instance.CheckGameAchievements();
            return renewBestScore;
        }
        #endregion

        #region private Methods

        /// <summary>
        /// ユーザーデータをロードする
        /// </summary>
        private void LoadData()
        {
            data = IOUtility.PlayerPrefs.LoadEncryptedObject<UserData>(UserDataKey);
            // When nothing comes back, fresh defaults are used, and Init then stamps them with a
            // first login date.
            if (data == null)
            {
                data = new UserData();
            }
        }

        /// <summary>
        /// ユーザーデータを SaveDataに保存
        /// </summary>
        private void SaveData()
        {
            IOUtility.PlayerPrefs.SaveEncryptedObject(UserDataKey, data);
        }
        #endregion

        /// <summary>
        /// Editor context-menu action; it deletes the stored entry and resets the in-memory copy,
        /// and the entry stays absent until the next SaveData.
        /// </summary>
        [ContextMenu("Reset UserData")]
        public void ResetData()
        {
            IOUtility.PlayerPrefs.DeleteEncryptedKey(UserDataKey);
            data = new UserData();
        }

        bool IInitializable.IsInitialized => IsInitialized;

        /// <summary>
        /// Serializable record of all persisted statistics; the two dates are held as strings in
        /// private fields.
        /// </summary>
        [Serializable]
        private class UserData
        {
            public int TotalGames = 0;
            public int TotalLoginDays = 0;
            public int ContinuousLoginDays = 0;

            [SerializeField]
            private string firstLongDateString;

            [SerializeField]
            private string lastLongDateString;

            /// <summary>
            /// Dates are kept as text via ToString and read back with Parse; both use the invariant
            /// culture, so a change of device language keeps them readable. DateTime.Kind is not kept.
            /// </summary>
            public DateTime FirstLoginDate
            {
                get => DateTime.Parse(this.firstLongDateString, CultureInfo.InvariantCulture);
                set => this.firstLongDateString = value.ToString(CultureInfo.InvariantCulture);
            }

            public DateTime LastLoginDate
            {
                get => DateTime.Parse(this.lastLongDateString, CultureInfo.InvariantCulture);
                set => this.lastLongDateString = value.ToString(CultureInfo.InvariantCulture);
            }
            public int BestScore = 0;

            public int TotalScore = 0;

            public int TotalContinues = 0;

            public int BestSuperPlays = 0;

            public int TotalSuperPlays = 0;

            /// <summary>
            /// Both dates start as MinValue, which Init reads as never logged in and Login treats
            /// as a very old last login.
            /// </summary>
            public UserData()
            {
                this.firstLongDateString = DateTime.MinValue.ToString(CultureInfo.InvariantCulture);
                this.lastLongDateString = DateTime.MinValue.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
