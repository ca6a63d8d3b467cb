/*
 * Login screen whose only button goes straight to the home scene through SceneService; nothing on
 * the screen is read first.
 */
using UnityEngine.UI;

namespace ClientLogic
{
    public class Login : BaseGui
    {
        public static readonly string GuiName = "Login";

        public Button myLoginBtn;

        private void Awake()
        {
            myLoginBtn.onClick.AddListener(OnClickLogin);
        }

        void OnClickLogin()
        {
            SceneService.Instance.ShowHomeScene();
        }
    }
}
