/*
 * Shows the player's ship formation for either the main fleet or the guard fleet: a fixed row of
 * slots for the active roles, and a looping vertical scroll list of backup roles, five slots per
 * row. The mode flag roleActiveType picks which role lists and which backup roles are shown.
 * Callers open the panel and then call SetRoleInFormation, which subscribes to role updates and
 * runs the first forced refresh. While the object stays active, RefreshFormationInfo re-schedules
 * itself every 0.1 seconds. The unforced polls only rebuild the backup slots when IsItemChanged
 * sees the scroll cells recycled or the backup count change.
 */
using System.Collections.Generic;

using Common;

using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class MyRoleFormation : BaseGui
    {
        public static readonly string GuiName = "MyRoleFormation";

        public Button myReturnBtn;

        public GameObject myCurrentTeam;

        public LoopVerticalScrollRect loopVerticalScrollRect;
        public Button myRoleBtn;

        public Button myGuardRoleBtn;
        public Button myReturnRoleInfoBtn;
        public Button myRoleTransferBtn;
        public Button myFormationBtn;
        public Button myInstructionsBtn;

        public GameObject mySelectMain;
        public GameObject mySelectGuard;

        public Text myMoneyText;
        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;

        public GameObject myNewRoleTransferGo;
        public GameObject myNewRoleInfoGo;

        /// <summary>
        /// Number of backup slots in each scroll cell. It is used both for row counting and for
        /// mapping a slot to a backup role index.
        /// </summary>
        private int perColCount = 5;

        private ScrollIndexCallback1[] myScrollIndexCallback1s;

        private MyRoleFormationItem[] myCurrentRoleFormationItems;

        /// <summary>
        /// Cell indices seen on the last check, in the order the cells were found, so IsItemChanged
        /// can detect recycling by the scroll view.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();
        /// <summary>
        /// Backup role count seen on the last check. A change to it forces the backup slots to be
        /// rebuilt.
        /// </summary>
        private int myBackupRolesCount;

        /// <summary>
        /// Starts in guard mode. The two role buttons switch it.
        /// </summary>
        private Common.RoleActiveType roleActiveType = Common.RoleActiveType.Guard;

        private void Awake()
        {
            // Passing true includes inactive children, so slots hidden by SetRoleItem are still
            // found and can be reused later.
            myCurrentRoleFormationItems = myCurrentTeam.GetComponentsInChildren<MyRoleFormationItem>(true);

            this.myReturnBtn.onClick.AddListener(OnClickReturn);

            this.myRoleBtn.onClick.AddListener(OnClickRole);
            this.myGuardRoleBtn.onClick.AddListener(OnClickGuardRole);
            this.myReturnRoleInfoBtn.onClick.AddListener(OnClickReturnRoleInfo);
            this.myRoleTransferBtn.onClick.AddListener(OnClickRoleTransfer);
            this.myFormationBtn.onClick.AddListener(OnClickRoleFormation);
            this.myInstructionsBtn.onClick.AddListener(OnClickInstructions);
        }

        public override void Open()
        {
            base.Open();
            GuiManager.Instance.Open(PlayAudioFleet.GuiName);

        }

        public void SetRoleInFormation()
        {
            var player = Global.MainMeManager.MainPlayer;
            // Removing the handler before adding it keeps repeated calls from subscribing twice.
            // OnDisable removes it again.
            player.OnRoleUpdated -= OnRoleUpdated;
            player.OnRoleUpdated += OnRoleUpdated;

            RefreshNewSign();
            RefreshFormationInfo(true);


            // The three guide steps run in sequence through their completion callbacks, and only
            // after the group guide "MaintainGuideFirst" is complete. The last step marks
            // "FormGuide04" done.
            if (player.isCompletedGroupGuide("MaintainGuideFirst"))
                Guide.ShowGuide("FormGuide02", null, () => {
                    Guide.ShowGuide("FormGuide03", null, () => {
                        Guide.ShowGuide("FormGuide04", null, () => {
                            Common.GuideD.Instance.CompletedGuide("FormGuide04");
                        }, true);
                    }, true);
                }, true);
        }

        private void OnDisable()
        {
            Global.MainMeManager.MainPlayer.OnRoleUpdated -= OnRoleUpdated;
        }

        private void OnClickInstructions()
        {
            var open = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            open.SetMyInstructions("Fleet2");
        }

        void RefreshNewSign()
        {
            var player = Global.MainMeManager.MainPlayer;

            var hasNewMainInfo = player.HasNewRoleMainInfo();
            var hasNewEscortInfo = player.HasNewRoleGuardInfo();

            // The transfer badge and the info badge are separate. The info badge lights up if
            // either the main fleet or the escort fleet has new info.
            myNewRoleTransferGo.MySetActive(player.HasNewRoleTransfer());
            myNewRoleInfoGo.MySetActive(hasNewMainInfo || hasNewEscortInfo);
        }

        private void SetRoleItem(MyRoleFormationItem[] items, List<Role> list)
        {
            int count = items.Length;
            // Slots past the end of the list are hidden. For example, 5 slots and 3 roles leaves
            // slots 3 and 4 inactive.
            for (int i = 0; i < count; i++)
            {
                MyRoleFormationItem item = items[i];
                if (i < list.Count)
                {
                    item.gameObject.MySetActive(true);
                    item.SetRole(list[i], this.roleActiveType);
                }
                else
                {
                    item.gameObject.MySetActive(false);
                }
            }
        }

        private void RefreshFormationInfo(bool force = false)
        {
            // This early return also ends the 0.1-second polling chain scheduled at the bottom,
            // because an inactive panel schedules nothing further.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            if (loopVerticalScrollRect == null)
            {
                return;
            }

            Player player = Global.MainMeManager.MainPlayer;

            List<Role> currentRoles = this.roleActiveType == RoleActiveType.Main ? player.myRoles : player.myGuardRoles;
            SetRoleItem(myCurrentRoleFormationItems, currentRoles);

            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)TacticalEquipType.Gold));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)TacticalEquipType.Oil));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)TacticalEquipType.Bomb));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)TacticalEquipType.Iron));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)TacticalEquipType.Aluminum));

            var backupRoles = CalcBackupRoles();
            int roleCount = backupRoles.Count;
            // This is the ceiling division to rows. For example, 7 roles gives 6/5+1 = 2 rows, and
            // 10 roles gives 9/5+1 = 2 rows. With 0 roles, -1/5 truncates to 0, which still gives
            // 1 row of empty slots.
            int totalCount = (roleCount - 1) / perColCount + 1;

            // Cells are refilled from row 0 only when the row count changes, so polling does not
            // reset the scroll position.
            if (loopVerticalScrollRect.totalCount != totalCount)
            {
                loopVerticalScrollRect.totalCount = totalCount;
                loopVerticalScrollRect.RefillCells(0);
            }

            RefreshItem(force);

            GameObjectD.MySetActive(mySelectMain, roleActiveType == RoleActiveType.Main);
            GameObjectD.MySetActive(mySelectGuard, roleActiveType == RoleActiveType.Guard);
            // Each call queues one more unforced call after 0.1 seconds, which keeps the backup
            // slots in step with scrolling.
            JobManager.Instance.AddJobEventHandler(
                0.1f,
                delegate (JobManager.JobEventInfo ob)
                {
                    RefreshFormationInfo(false);
                });
        }

        private bool IsItemChanged()
        {
            // The cells are fetched again on each check, because the looping scroll view reassigns
            // myIndex to its cells while scrolling.
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);

            int index = 0;
            bool isChanged = false;
            int myItemCount = myItemIndexs.Count;
            int allItemCount = myScrollIndexCallback1s.Length;
            List<int> indexs = new List<int>();
            foreach (var data in myScrollIndexCallback1s)
            {
                indexs.Add(data.myIndex);
                // Cells are compared by position against the cached list. Positions beyond the old
                // cache only count through the size check below.
                if (myItemCount > index)
                {
                    if (myItemIndexs[index] != indexs[index])
                    {
                        isChanged = true;
                    }
                }

                index++;
            }

            // A different cell count replaces the cache and returns early. In that case
            // myBackupRolesCount is not updated on this pass.
            if (myItemCount != allItemCount)
            {
                myItemIndexs = indexs;
                return true;
            }

            var backupRoles = CalcBackupRoles();
            if (myBackupRolesCount != backupRoles.Count)
            {
                myBackupRolesCount = backupRoles.Count;
                return true;
            }

            if (isChanged)
            {
                myItemIndexs = indexs;
            }

            return isChanged;
        }

        private void RefreshItem(bool force = false)
        {
            if (!force && !IsItemChanged())
            {
                return;
            }

            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            List<Role> backupRoles = CalcBackupRoles();
            int roleCount = backupRoles.Count;

            foreach (var data in myScrollIndexCallback1s)
            {
                MyRoleFormationItem[] backupItems = data.GetComponentsInChildren<MyRoleFormationItem>(true);

                for (int i = 0; i < this.perColCount; i++)
                {
                    // This maps a slot to its backup role. For example, cell 2, slot 3 gives 2*5+3
                    // = 13. Each cell must hold at least perColCount items.
                    int current = data.myIndex * this.perColCount + i;
                    MyRoleFormationItem item = backupItems[i];
                    item.gameObject.MySetActive(true);
                    if (current < roleCount)
                    {
                        item.SetRole(backupRoles[current], roleActiveType);
                    }
                    else
                    {
                        // A null role makes the item hide its button, so trailing slots show as
                        // empty.
                        item.SetRole(null, roleActiveType);
                    }
                }
            }
        }

        private List<Role> CalcBackupRoles()
        {
            List<Role> roles = new List<Role>();
            List<Role> backupRoles = Global.MainMeManager.MainPlayer.myBackupRoles;
            foreach (var role in backupRoles)
            {
                var type = role.TeamType;
                switch (roleActiveType)
                {
                    case RoleActiveType.Main:
                        // TeamType.All roles appear in both modes. Main roles appear only in main
                        // mode, and Escort roles only in guard mode.
                        if (type == TeamType.All || type == TeamType.Main)
                        {
                            roles.Add(role);
                        }
                        break;
                    case RoleActiveType.Guard:
                        if (type == TeamType.All || type == TeamType.Escort)
                        {
                            roles.Add(role);
                        }
                        break;
                    default:
                        break;
                }
            }

            return roles;
        }

        private void OnClickReturn()
        {
            // Close also saves all game data before the next panel opens. For chapter roles, no
            // panel is opened; the open chapter view refreshes its new-role flag instead.
            Close();
            if (!Global.MainMeManager.MainPlayer.IsChapterRole)
                GuiManager.Instance.Open(MainGui.GuiName);
            else
            {
                var chapterGui = GuiManager.Instance.GetGui(ChapterGui.GuiName) as ChapterGui;
                chapterGui.RefreshNewRoleFlag();
            }
        }

        private void OnClickRole()
        {
            roleActiveType = RoleActiveType.Main;
            // The refresh is forced because every slot must be redrawn for the other fleet's
            // lists, even if the scroll cells did not move.
            RefreshFormationInfo(true);
        }

        private void OnClickGuardRole()
        {
            roleActiveType = RoleActiveType.Guard;
            RefreshFormationInfo(true);
        }

        public override void Close()
        {
            base.Close();

            // Saving happens on every close, including the closes done before switching to role
            // info or transfer.
            MyGameSaveD.Instance.SaveAllData();
        }

        private void OnRoleUpdated()
        {
            RefreshFormationInfo(true);
        }

        private void OpenMyRoleInfo()
        {
            var open = GuiManager.Instance.Open(MyRoleInfo.GuiName) as MyRoleInfo;
            // The panel is set active before SetRoleInfo, so its contents are filled while it is
            // live.
            open.gameObject.MySetActive(true);

            open.SetRoleInfo();
        }

        private void OnClickReturnRoleInfo()
        {
            Close();
            OpenMyRoleInfo();
        }

        private void OnClickRoleTransfer()
        {
            Close();
            var open = GuiManager.Instance.Open(MyRoleTransfer.GuiName) as MyRoleTransfer;
            open.gameObject.MySetActive(true);

            open.SetRoleInTransfer();
        }

        private void OnClickRoleFormation()
        {
        }

    }
}
