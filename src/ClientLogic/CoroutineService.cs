using System.Collections;

namespace ClientLogic
{
    /// <summary>
    /// Runs coroutines for code that is not a MonoBehaviour, on the start object's frames.
    /// </summary>
    public class CoroutineService
    {
        public void Start(IEnumerator routine)
        {
            GameMain.Instance.StartCoroutine(routine);
        }
    }
}
