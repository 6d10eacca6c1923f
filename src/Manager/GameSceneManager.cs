/*
 * Tracks the controller instances created so far and switches between them by GameScene,
 * publishing the current scene through a reactive property.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Manager
{
    public class GameSceneManager
    {
        BaseController currentController;
        private List<BaseController> opendControllerList = new List<BaseController>();

        public GameSceneManager()
        {


        }

        private ReactiveProperty<GameScene> currentScene = new ReactiveProperty<GameScene>(GameScene.Title);
        public ReactiveProperty<GameScene> CurrentScene => currentScene;

        /// <summary>
        /// Reopens an existing instance with the same SceneName, or instantiates a copy of the
        /// given controller; every other instance is closed unless DontClose is set.
        /// </summary>
        public void OpenController(BaseController controller)
        {

            var isNotOpenYet = true;
            foreach (var item in opendControllerList)
            {
                if (item.SceneName == controller.SceneName)
                {
                    isNotOpenYet = false;
                    item.Open();
                    continue;
                }
                //dontCloseにチェックが入ってたら閉じない
                if (item.DontClose) { continue; }

                item.Close();
            }
            if (isNotOpenYet)
            {
                // The copy, not the passed controller, is opened and kept, so later calls match it
                // by SceneName.
                var item = UnityEngine.GameObject.Instantiate(controller);
                item.Open();
                opendControllerList.Add(item);
            }

            currentScene.Value = controller.SceneName;

        }

        public void HideController()
        {
            Debug.LogError("この処理は未実装です");
        }
    }
}
