/*
 * Hides the combat unit info panel when either of two background buttons, wired in Start, is
 * clicked.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace ClientLogic
{
    public class StageControllGui : MonoBehaviour
    {

        public Button BgButton;
        public Button Bg2Button;

        void Start()
        {
            BgButton.onClick.AddListener(ClosePanel);
            Bg2Button.onClick.AddListener(ClosePanel);
        }

        void ClosePanel()
        {
            CombatGui.HideUnitInfo();
        }

    }
}
