/*
 * Shows the best score as text and exposes start-button clicks as an observable stream for the
 * presenter.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Title
{
    public class TitleView : MonoBehaviour
    {
        [SerializeField] private Button startButton;
        [SerializeField] private Text bestScore;

        public IObservable<Unit> StartButtonObservable => startButton.OnClickAsObservable();

        public void SetBestScore(int score)
        {
            bestScore.text = score.ToString();
        }
    }
}
