/*
 * Background scene controller: opening runs Init on every listed background presenter, which
 * resets its height and turns on scrolling; closing does nothing, and DontClose is true.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Background
{
    public class BackgroundController : BaseController
    {
        [SerializeField]
        private List<BackgroundPresenter> backgroundPresenterList;

        public override GameScene SceneName => GameScene.Background;

        public override bool DontClose => true;

        protected override void _Open()
        {
            foreach (var presenter in backgroundPresenterList)
            {
                presenter.Init();
            }
        }

        protected override void _Close()
        {
            
        }
    }
}
