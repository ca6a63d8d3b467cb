using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// Base of every screen. GuiManager calls Init once per instance, then Open on each open.
    /// </summary>
    public class BaseGui : MonoBehaviour
    {
        public bool IsOpened { get; private set; }

        public virtual void Init()
        {
        }

        public virtual void Open()
        {
            IsOpened = true;
            gameObject.SetActive(true);
        }

        public virtual void Close()
        {
            IsOpened = false;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Undoes Init before the instance is released.
        /// </summary>
        public virtual void Cleanup()
        {
        }
    }
}
