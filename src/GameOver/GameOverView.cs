/*
 * Runs a five-second continue countdown on the game-over screen. A cover image fills from 0 to 1
 * while the text counts down from 5 to 0, and then the caller's callback runs. Both buttons are
 * exposed as click streams for subscribers.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace GameOver
{
    public class GameOverView : MonoBehaviour
    {
        [SerializeField] private Button continueButton;
        [SerializeField] private Button noContinuebutton;
        [SerializeField] private Text countDownText;
        [SerializeField] private Image coverImage;

        private Sequence sequence;

        public IObservable<Unit> ContinueButtonObservable => continueButton.OnClickAsObservable();
        public IObservable<Unit> NoContinueButtonObservable => noContinuebutton.OnClickAsObservable();

        public void StartCountDown(Action endCountDownAction)
        {
            coverImage.fillAmount = 0; 
            // Killing any earlier sequence first stops an old countdown from firing its callback
            // after a restart.
            StopCountDown();
            sequence = DOTween.Sequence();
            sequence.Append(coverImage.DOFillAmount(1, 5))
                .Join(DOTextInt(5, 0, 5, i => i.ToString()))
                .AppendCallback(() => endCountDownAction.Invoke());
        }

        public void StopCountDown()
        {
            if (sequence != null)
            {
                sequence.Kill();
            }
        }

        public Tweener DOTextInt(int initialValue, int finalValue, float duration, Func<int, string> convertor)
        {
            // Tweens an integer from initialValue to finalValue and passes each step through
            // convertor to set the text.
            return DOTween.To(() => initialValue, it => countDownText.text = convertor(it), finalValue, duration);
        }
    }
}
