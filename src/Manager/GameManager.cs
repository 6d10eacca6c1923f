/*
 * On Start, logs the user in, hooks an interstitial ad to app resume, indexes the serialized
 * controllers by GameScene and opens the background, game and title screens. Scene switches go
 * through GoToGameScene, which hands the indexed controller to a lazily created GameSceneManager.
 * The class also owns a lazily created ScoreManager, a continue flag, and camera helpers that rely
 * on the Camera.main cached in Start.
 */
using Manager;
using HyperCasual;
using HyperCasual.Ads;
using HyperCasual.User;
using System.Collections.Generic;
using UnityEngine;

namespace Manager {
    public class GameManager : SingletonMonoBehaviour<GameManager>
    {
        [SerializeField] private List<BaseController> controllerList;

        /// <summary>
        /// If two controllers share a SceneName, the later one in the list wins.
        /// </summary>
        Dictionary<GameScene, BaseController> controllerDic = new Dictionary<GameScene, BaseController>();




        private ScoreManager scoreManager;

        public ScoreManager ScoreManager
        {
            get
            {
                if (scoreManager == null) { scoreManager = new ScoreManager(); }
                return scoreManager;
            }
        }


        private GameSceneManager gameSceneManager;
        public GameSceneManager GameSceneManager
        {
            get
            {
                if (gameSceneManager == null) { gameSceneManager = new GameSceneManager(); }
                return gameSceneManager;
            }
        }

        bool isContinue = false;
        public bool IsContinue { get => isContinue; set => isContinue = value; }



        public void GoToGameScene(GameScene state)
        {

            // Throws KeyNotFoundException for a scene with no controller in controllerList.
            GameSceneManager.OpenController(controllerDic[state]);
        }

        private void Start()
        {
            SettingsObject<UserDataManager>.Instance.Login();
            // Each resume tries to show an interstitial; the success and failure callbacks do
            // nothing.
            SingletonMonoBehaviour<ApplicationStatusDetector>.Instance.OnResume.AddListener((timeSpan) =>
            {
                SettingsObject<AdManager>.Instance.ShowInterstitial(() =>
                {

                }, (error) =>
                {

                });

            });

            mainCamera = Camera.main;
            foreach (var item in controllerList)
            {
                controllerDic[item.SceneName] = item;
            }
            // Each call closes the screens opened before it unless they are marked DontClose, so
            // Title ends up active and Background and Game stay open only if they are DontClose.
            GoToGameScene(GameScene.Background);
            GoToGameScene(GameScene.Game);
            GoToGameScene(GameScene.Title);


        }


        //---------------------カメラ関連のメゾット------------------

        public float GetDeadline()
        {
            // Bottom edge of the view minus one unit; for example, camera y 10 with orthographic
            // size 5 gives 4.
            return mainCamera.transform.position.y - mainCamera.orthographicSize - 1;
        }

        Camera mainCamera;

        public Camera MainCamera => mainCamera;

        public void FocusCamera(GameObject obj, Vector3 offset)
        {
            var playerPos = obj.transform.position + offset;

            mainCamera.transform.position = new Vector3(0, playerPos.y, -10);
        }

        public void FocusCamera(float x, float y)
        {

            mainCamera.transform.position = new Vector3(x, y, -10);
        }

        public float GetCameraHeight()
        {
            return mainCamera.orthographicSize * 2;
        }
        public float GetCameraWidth()
        {
            // Visible height times the screen aspect; for example, size 5 on 1080x1920 gives 10 *
            // 1080 / 1920 = 5.625.
            return GetCameraHeight() / Screen.height * Screen.width;
        }

        public float GetWorldWidth()
        {
            var height = GetWorldHight();
            return height / Screen.height * Screen.width;
        }
        public float GetWorldHight()
        {
            return mainCamera.orthographicSize * 2;
        }
    }
}
