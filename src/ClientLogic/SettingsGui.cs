/*
 * Settings window that mirrors the stored ClientSetting into toggles and writes each change
 * straight back. Init fills every toggle from the current settings before attaching its listener.
 * Handlers then update the shared setting object at once, with no confirm step, and closing only
 * hides the window.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    public class SettingsGui : BaseGui
    {
        public static readonly string GuiName = "Settings";

        public Button CloseBtn;

        //战斗模式
        public Toggle ManualToggle;
        public Toggle HalfAutoToggle;
        public Toggle AutoToggle;

        public Toggle AttackCheckToggle;

        //建造
        public Toggle MoveToggle;
        //ez模式
        public Toggle ModelToggle;

        // 显示选项
        public Toggle ShowNameToggle;
        public Toggle ShowHpToggle;
        public Toggle ShowTypeToggle;

        //音乐音效 
        public Toggle DisPlaySound;
        public Toggle DisPlayMusic;

        public override void Init()
        {
            base.Init();
            CloseBtn.onClick.AddListener(OnClickReturn);
            ClientSetting clientSetting = Singleton<DataManager>.getInstance().ClientSetting;
            // isOn is assigned before AddListener, so loading the saved state does not fire the
            // handlers and write the settings back.
            ManualToggle.isOn = clientSetting.PlayMode == PlayMode.Manual;
            HalfAutoToggle.isOn = clientSetting.PlayMode == PlayMode.HalfAuto;
            AutoToggle.isOn = clientSetting.PlayMode == PlayMode.Auto;
            ManualToggle.onValueChanged.AddListener(OnPlayModeChange);
            HalfAutoToggle.onValueChanged.AddListener(OnPlayModeChange);
            AutoToggle.onValueChanged.AddListener(OnPlayModeChange);


            // MoveToggle reflects IsDoubleConfirm and ModelToggle reflects UseModel, matching the
            // setters their handlers call.
            MoveToggle.isOn = clientSetting.IsDoubleConfirm();
            ModelToggle.isOn = clientSetting.UseModel();
            MoveToggle.onValueChanged.AddListener(OnMoveToggleChange);
            ModelToggle.onValueChanged.AddListener(OnModelToggleChange);

            // Several settings are stored as ints where 1 means on; any other value shows the
            // toggle off.
            AttackCheckToggle.isOn = clientSetting.attackCheck == 1;
            AttackCheckToggle.onValueChanged.AddListener(OnAttackCheckChange);

            ShowHpToggle.isOn = clientSetting.showShipHp == 1;
            // These lambdas capture the ClientSetting fetched during Init, while the named
            // handlers fetch it again on every change.
            ShowHpToggle.onValueChanged.AddListener((bool value) => { clientSetting.ChangeShowShipHp(value); });
            ShowNameToggle.isOn = clientSetting.showShipName == 1;
            ShowNameToggle.onValueChanged.AddListener((bool value) => { clientSetting.ChangeShowShipName(value); });
            ShowTypeToggle.isOn = clientSetting.showShipType == 1;
            ShowTypeToggle.onValueChanged.AddListener((bool value) => { clientSetting.ChangeShowTypeName(value); });

            //音乐音效
            DisPlaySound.isOn = clientSetting.DisplaySound;
            DisPlaySound.onValueChanged.AddListener((bool value) => { clientSetting.DisplaySound = value; });
            DisPlayMusic.isOn = clientSetting.DisplayMusic;
            DisPlayMusic.onValueChanged.AddListener((bool value) => { clientSetting.DisplayMusic = value; });
        }
        /// <summary>
        /// Lets other code show or hide the ez-mode toggle.
        /// </summary>
        public void ShowModelSet(bool show)
        {
            ModelToggle.gameObject.SetActive(show);
        }

        void OnMoveToggleChange(bool toggleValue)
        {
            Singleton<DataManager>.getInstance().ClientSetting.ChangeMoveModel(toggleValue);
        }

        void OnModelToggleChange(bool toggleValue)
        {
            Singleton<DataManager>.getInstance().ClientSetting.ChangeUseModel(toggleValue);
        }

        /// <summary>
        /// The changed toggle's value is ignored, and the mode is read back from all three toggles,
        /// so this handles both the off and the on event of a switch. If more than one toggle is
        /// on, the last check wins (Auto over HalfAuto over Manual). If none is on, the mode stays
        /// as it was.
        /// </summary>
        void OnPlayModeChange(bool value)
        {
            ClientSetting clientSetting = Singleton<DataManager>.getInstance().ClientSetting;
            if (ManualToggle.isOn)
            {
                clientSetting.PlayMode = PlayMode.Manual;
            }
            if (HalfAutoToggle.isOn)
            {
                clientSetting.PlayMode = PlayMode.HalfAuto;
            }
            if (AutoToggle.isOn)
            {
                clientSetting.PlayMode = PlayMode.Auto;
            }
        }

        void OnAttackCheckChange(bool value)
        {
            Singleton<DataManager>.getInstance().ClientSetting.ChangeAttackCheck(value);
        }

        void OnClickReturn()
        {
            Close();
        }

    }
}
