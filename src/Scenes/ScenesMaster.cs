/*
 * Switches between scenes by name, loading the race, garage or menu loading scene, and can quit
 * the application. Each load first resets Time.timeScale to 1, so a slowed or stopped time scale
 * does not carry into the next scene. The garage and menu loads request an interstitial ad first,
 * and the garage load also shows a banner. While the object is enabled, the race load also runs on
 * UiMaster.onStartGame, and Awake keeps one instance in the static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Source.Utilities;
using Assets.Source.UI.Master;

namespace Assets.Source.Game.Scenes
{
    public class ScenesMaster : MonoBehaviour, IMessaging, ISingleton
    {
        #region VARIABLES
        /// <summary>
        /// Holds the first ScenesMaster; later copies destroy their GameObject in singleton.
        /// </summary>
        public static ScenesMaster instance;
        #endregion


        #region METHODS        
        public void Awake()
        {
            singleton();
        }

        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        public void loadRaceScene()
        {
            Time.timeScale = 1;
            SceneManager.LoadScene("loadingRace");
        }

        public void loadGarageScene()
        {
            Admanager.Instance.showInter();
            Admanager.Instance.showBanner();
            Time.timeScale = 1;
            SceneManager.LoadScene("loadingGarage");
        }

        public void loadMenuScene()
        {
            Admanager.Instance.showInter();
            Time.timeScale = 1;
            SceneManager.LoadScene("loadingMenu");
        }

        public void quitGame()
        {
            Application.Quit();
        }
        #endregion


        #region MESSAGING
        public void singleton()
        {
            if(instance != null)
            {
                DestroyImmediate(gameObject);
                return;
            }
            instance = this;
        }

        public void subscribe()
        {
            // Starting a game from the UI loads the race scene through this handler, and
            // unsubscribe removes it when the object is disabled.
            UiMaster.onStartGame += loadRaceScene;
        }

        public void unsubscribe()
        {
            UiMaster.onStartGame -= loadRaceScene;
        }
        #endregion
    }
}
