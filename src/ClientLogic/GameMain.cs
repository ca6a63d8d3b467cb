
using Common;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// The start: sets up the player, then shows the login scene. Its frames run the delayed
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
            Global.MainMeManager.Player = new Player();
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
