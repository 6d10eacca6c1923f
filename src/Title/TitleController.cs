/*
 * Opens and closes the title screen as a scene controller. Opening resets the score and the
 * continue flag, refreshes the presenter and shows the object. It then requests an interstitial
 * ad.
 */
using HyperCasual;
using HyperCasual.Ads;
using Manager;
using UnityEngine;

namespace Title
{
    public class TitleController : BaseController
    {
        [SerializeField] private TitlePresenter presenter;

        public override GameScene SceneName => GameScene.Title;
        public override bool DontClose => false;

        protected override void _Open()
        {
            Init();
            gameObject.SetActive(true);

            // The success and error callbacks are empty, so the title screen ignores the ad's
            // outcome.
            AdManager.Instance.ShowInterstitialByPercent(40f, () => { }, error => { });
        }

        protected override void _Close()
        {
            gameObject.SetActive(false);
        }

        private void Init()
        {
            GameManager.Instance.ScoreManager.ResetScore();
            GameManager.Instance.IsContinue = false;

            presenter.Init();
        }
    }
}
