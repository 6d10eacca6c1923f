/*
 * A singleton that notes the time when the app is paused and, on resume, invokes OnResume with how
 * long it was away.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace HyperCasual
{
    /// <summary>
    /// アプリがバックグラウンドから戻った時に、離れていた時間を通知します
    /// </summary>
    public class ApplicationStatusDetector : SingletonMonoBehaviour<ApplicationStatusDetector>
    {
        private DateTime pausedAt;

        public UnityEvent<TimeSpan> OnResume { get; } = new UnityEvent<TimeSpan>();

        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                pausedAt = DateTime.Now;
            }
            else
            {
                // Before any pause, pausedAt is DateTime.MinValue, so the span covers all time
                // since then.
                OnResume.Invoke(DateTime.Now - pausedAt);
            }
        }
    }
}
