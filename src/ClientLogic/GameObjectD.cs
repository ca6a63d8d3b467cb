using UnityEngine;

namespace ClientLogic
{
    public static class GameObjectD
    {
        /// <summary>
        /// Changes the object's state only when it differs, so no activation messages are sent
        /// for nothing.
        /// </summary>
        public static void MySetActive(this GameObject go, bool active)
        {
            if (go != null && go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }

        public static void MySetLocalScale(Transform t, Vector3 scale)
        {
            t.localScale = scale;
        }
    }
}
