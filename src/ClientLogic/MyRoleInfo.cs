/*
 * Lists every fleet ship followed by every guard ship in a looping scroll list. While shown, the
 * screen listens to the player's OnItemUpdated so that an equip change redraws the rows. OnDisable
 * drops that subscription again.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// The fleets' ships with their equipment slots; a slot opens EquipChange for it. Each row
    /// holds the ship's name and one button per slot.
    /// </summary>
    public class MyRoleInfo : BaseGui
    {
        public static readonly string GuiName = "MyRoleInfo";

        /// <summary>
        /// Set in Awake and OnEnable and cleared in OnDestroy, as EquipChange.myInstance.
        /// </summary>
        public static MyRoleInfo myInstance;

        public Button myReturnBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;

        private List<Role> myRoles = new List<Role>();

        private void Awake()
        {
            myInstance = this;
            myReturnBtn.onClick.AddListener(OnClickReturn);
        }

        private void OnEnable()
        {
            myInstance = this;
        }

        private void OnDestroy()
        {
            myInstance = null;
        }

        private void OnDisable()
        {
            Global.MainMeManager.MainPlayer.OnItemUpdated -= RefreshRoles;
        }

        public void SetRoleInfo()
        {
            Player player = Global.MainMeManager.MainPlayer;
            // Removing before adding leaves exactly one subscription however often SetRoleInfo is
            // called; removing a handler that is not there does nothing.
            player.OnItemUpdated -= RefreshRoles;
            player.OnItemUpdated += RefreshRoles;
            RefreshRoles();
        }

        void RefreshRoles()
        {
            Player player = Global.MainMeManager.MainPlayer;
            myRoles = player.myRoles.Concat(player.myGuardRoles).ToList();
            // The scroll list is refilled only when the ship count changes; otherwise the existing
            // rows are relabelled in place.
            if (loopVerticalScrollRect.totalCount != myRoles.Count)
            {
                loopVerticalScrollRect.totalCount = myRoles.Count;
                loopVerticalScrollRect.RefillCells();
            }
            // Passing true includes inactive rows, so hidden pooled rows are rewritten as well;
            // each row's myIndex picks its ship from myRoles.
            foreach (ScrollIndexCallback1 cell in loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true))
            {
                Role role = myRoles[cell.myIndex];
                cell.text.text = string.Format("{0} {1}", role.Name, role.TypeName);
                Button[] slots = cell.GetComponentsInChildren<Button>(true);
                for (int slot = 0; slot < slots.Length; slot++)
                {
                    // Buttons beyond the ship's equipTypes count are hidden, e.g. a ship with 2
                    // equip types shows only slots 0 and 1.
                    slots[slot].gameObject.MySetActive(slot < role.equipTypes.Count);
                    EquipMent equipMent;
                    // A slot with no entry in myEquipMents reads 空; a filled one shows the piece
                    // name and count, e.g. count 2 reads "name x2".
                    slots[slot].GetComponentInChildren<Text>().text = role.myEquipMents.TryGetValue(slot, out equipMent)
                        ? string.Format("{0} x{1}", equipMent.Equip.Name, equipMent.EquipNum) : "空";
                    // A C# for loop shares one variable across iterations, so without this copy
                    // every button would see slots.Length when clicked.
                    int index = slot;
                    // The same buttons are relabelled on every refresh, so old listeners are
                    // cleared first; otherwise one click would open EquipChange several times.
                    slots[slot].onClick.RemoveAllListeners();
                    slots[slot].onClick.AddListener(() => OnClickSlot(role, index));
                }
            }
        }

        void OnClickSlot(Role role, int slot)
        {
            EquipChange equipChange = GuiManager.Instance.Open(EquipChange.GuiName) as EquipChange;
            equipChange.SetRoleEquipMent(role, slot);
            equipChange.GuideEquip();
        }

        /// <summary>
        /// The repair guide, for a player who qualifies for it.
        /// </summary>
        public void TriggerGuideRepairDialog()
        {
            if (Global.MainMeManager.MainPlayer.CanGuideRepair())
            {
                Guide.ShowGuide("MaintainGuide10");
            }
        }

        /// <summary>
        /// Back where it was opened from: the chapter or the fleet.
        /// </summary>
        void OnClickReturn()
        {
            Close();
            // IsChapterRole picks the way back: the chapter screen is fetched, not opened, and
            // only its new-ship flag is refreshed; otherwise the formation screen is opened and
            // set up again.
            if (Global.MainMeManager.MainPlayer.IsChapterRole)
            {
                ChapterGui chapterGui = GuiManager.Instance.GetGui(ChapterGui.GuiName) as ChapterGui;
                chapterGui.RefreshNewRoleFlag();
            }
            else
            {
                MyRoleFormation formation = GuiManager.Instance.Open(MyRoleFormation.GuiName) as MyRoleFormation;
                formation.SetRoleInFormation();
            }
        }
    }
}
