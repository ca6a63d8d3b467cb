using Common;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// The start: loads the save (or a new player), then shows the login scene. Its frames run the delayed
    /// jobs and the coroutines of code that is not a MonoBehaviour.
    /// </summary>
    public class GameMain : MonoBehaviour
    {
        public static GameMain Instance;

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            Global.MainMeManager = new MeManager();
            Global.MainMeManager.Player = MyGameSaveD.Instance.LoadAllData();
        }

        private void Start()
        {
            SceneService.Instance.ShowLoginScene();
        }

        private void Update()
        {
            JobManager.Instance.Update();
        }
    }
}
