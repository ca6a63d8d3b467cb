/*
 * Drives the combat screen's HUD: the battle's chapter name, box and round counters, a play-mode
 * button, a unit info panel and a console of recent messages. Static helpers reach the registered
 * instance through GuiManager by GuiName. Open wires the button listeners and subscribes to the
 * scene's CellGrid events, and Close undoes both, so the two must stay paired. Messages are queued
 * by SetConsoleMsg and drawn by RefreshConsoleView. That method polls every 0.1 seconds while the
 * GUI is open and redraws only when the consoleChange flag is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class CombatGui : BaseGui
    {
        public static readonly string GuiName = "CombatGui";
        public Button BackButton;
        public Button EndTurnButton;
        public Text BattleName;
        public Text BoxNum;
        public Text RoundNum;
        public Button SettingBtn;
        public Button ModeBtn;
        public Text ModeText;
        public Text ConsoleText;
        public LoopVerticalScrollRect Consoleview;
        public UnitInfoTemplate UnitInfo;
        private CellGrid cellGrid;
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        /// <summary>
        /// Starts true so the first refresh after Open fills the view; SetConsoleMsg sets it and
        /// RefreshConsoleView clears it once the queue has been pushed to Consoleview.
        /// </summary>
        private bool consoleChange = true;
        /// <summary>
        /// Holds at most the 20 newest console messages, oldest first; its array is what
        /// Consoleview displays.
        /// </summary>
        private Queue<string> consoleQueue = new Queue<string>();

        public CombatGui()
        {

        }

        public static void ShowConsole(string text)
        {
            // When GetGui yields null the call is dropped without error; the same guard is used by
            // SetUnitInfo and HideUnitInfo.
            BaseGui gui = GuiManager.Instance.GetGui(GuiName);
            if (gui == null)
                return;
            CombatGui cg = gui as CombatGui;
            cg.SetConsoleMsg(text);
        }

        public static void SetUnitInfo(Unit unit)
        {
            BaseGui gui = GuiManager.Instance.GetGui(GuiName);
            if (gui == null)
                return;

            CombatGui cg = gui as CombatGui;
            cg.ShowUnitInfo(unit);
        }

        public static void HideUnitInfo()
        {
            BaseGui gui = GuiManager.Instance.GetGui(GuiName);
            if (gui == null)
                return;
            CombatGui cg = gui as CombatGui;
            cg.HideUnit();
        }

        public void ShowUnitInfo(Unit unit)
        {
            this.UnitInfo.gameObject.SetActive(true);
            this.UnitInfo.SetUnit(unit);
        }

        public void HideUnit()
        {
            this.UnitInfo.gameObject.SetActive(false);
        }

        public override void Open()
        {
            base.Open();

            // The grid is found by its scene path, so the CombatField/CellGrid object must already
            // exist in the loaded scene when Open runs.
            this.cellGrid = GameObject.Find("CombatField/CellGrid").GetComponent<CellGrid>();
            if (this.cellGrid)
            {
                // These handlers are removed in Close; each extra += without a matching -= would
                // subscribe the same handler again.
                this.cellGrid.BoxNumChange += OnBoxNumChange;
                this.cellGrid.RoundNumChange += OnRoundNumChange;
            }

            this.BoxNum.text = "0";

            this.BattleName.text = Common.RoomD.Instance.GetRoomTemplate(Global.MainMeManager.MainPlayer.GetMapID()).Chapter;

            this.BackButton.onClick.AddListener(BackHome);
            this.EndTurnButton.onClick.AddListener(Endturn);

            this.SettingBtn.onClick.AddListener(OpenSettingGUI);

            this.ModeBtn.onClick.AddListener(OnChangePlayMode);
            SetModeText();
            // Clearing the queue and forcing consoleChange makes the console start empty instead
            // of showing messages queued before this Open.
            consoleQueue.Clear();
            consoleChange = true;
            ConsoleText.text = "";
            // Starts the polling loop; each call reschedules itself through JobManager until
            // IsOpened is false.
            RefreshConsoleView();
        }

        public override void Close()
        {
            base.Close();

            // RemoveAllListeners clears every runtime listener on these buttons, not only the ones
            // Open added.
            this.EndTurnButton.onClick.RemoveAllListeners();
            this.BackButton.onClick.RemoveAllListeners();
            this.SettingBtn.onClick.RemoveAllListeners();
            this.ModeBtn.onClick.RemoveAllListeners();

            if (this.cellGrid)
            {
                this.cellGrid.BoxNumChange -= OnBoxNumChange;
                this.cellGrid.RoundNumChange -= OnRoundNumChange;
            }
        }
        public void OpenSettingGUI()
        {
            SettingsGui openGui = GuiManager.Instance.Open(SettingsGui.GuiName) as SettingsGui;
            openGui.ShowModelSet(false);
        }

        public void SetConsoleMsg(string msg)
        {
            // Without a ConsoleText the message is neither shown nor queued, but consoleChange is
            // still set below.
            if (this.ConsoleText != null)
            {
                this.ConsoleText.text = msg;
                consoleQueue.Enqueue(msg);
                // Trims from the front so only the 20 newest survive: the 21st message evicts the
                // first.
                while (consoleQueue.Count > 20)
                {
                    consoleQueue.Dequeue();
                }
            }
            consoleChange = true;
        }

        private void OnChangePlayMode()
        {
            ClientSetting setting = Singleton<DataManager>.getInstance().ClientSetting;
            // Steps the mode by its integer value modulo 3, so 0→1→2→0; for example 2 + 1 = 3 and
            // 3 % 3 = 0.
            int value = (int)setting.PlayMode;
            value++;
            value = value % 3;
            setting.PlayMode = (PlayMode)value;
            SetModeText();
        }

        private void SetModeText()
        {
            ClientSetting setting = Singleton<DataManager>.getInstance().ClientSetting;
            // Any mode other than FullManual or HalfAuto falls through to the full-auto label; the
            // labels read "fully manual move and attack", "manual move + auto attack" and "fully
            // automatic combat".
            if (setting.PlayMode == PlayMode.FullManual)
            {
                this.ModeText.text = "全手动移动和攻击";
            }
            else if (setting.PlayMode == PlayMode.HalfAuto)
            {
                this.ModeText.text = "手动移动+自动攻击";
            }
            else
            {
                this.ModeText.text = "全自动战斗";
            }
        }

        private void OnBoxNumChange()
        {
            this.BoxNum.text = this.cellGrid.BoxNum.ToString();
        }

        private void OnRoundNumChange()
        {
            SetRoundNum(this.cellGrid.RoundNum);
        }

        private void Endturn()
        {
            this.cellGrid.EndTurn(0);
        }

        private void BackHome()
        {
            // Ends the battle with false and the label "逃跑" (flee).
            this.cellGrid.EndGame(false,"逃跑");
        }

        private void SetRoundNum(int roundNum)
        {
            if (this.RoundNum)
            {
                // Formats the round as Chinese text, e.g. 3 gives "第3回合" (round 3).
                this.RoundNum.text = string.Format("第{0}回合", roundNum);
            }
        }

        private void OnMoveToggleChange(bool toggleValue)
        {
            Singleton<DataManager>.getInstance().ClientSetting.ChangeMoveModel(toggleValue);
        }

        private void RefreshConsoleView()
        {
            // Returning here, before the reschedule at the end, is what stops the polling loop
            // after Close.
            if (this.IsOpened == false)
                return;
            // A hidden view is skipped but consoleChange stays set, so it is filled on the first
            // tick after it becomes active.
            if (consoleChange && Consoleview.gameObject.activeInHierarchy)
            {
                consoleChange = false;
                Consoleview.objectsToFill = consoleQueue.ToArray();
                // A changed count goes through RefillCells; an unchanged count uses RefreshCells,
                // which is the path taken once the queue sits at its cap of 20.
                if (Consoleview.totalCount != consoleQueue.Count)
                {
                    Consoleview.totalCount = consoleQueue.Count;
                    Consoleview.RefillCells();
                }
                else
                {
                    Consoleview.RefreshCells();
                }
            }
            // Schedules the next check 0.1 seconds later; the ob argument is ignored.
            JobManager.Instance.AddJobEventHandler(0.1f,
                (ob) => { RefreshConsoleView(); }
            );
        }
    }
}
