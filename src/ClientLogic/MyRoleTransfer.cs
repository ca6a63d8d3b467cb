/*
 * Collects the fleet, guard and reserve ships whose Id has a RoleTransferD template and shows each
 * one's name, type and level. Choosing a row opens MyTransferInfo for that ship. The list is built
 * again on every OnRoleUpdated while the screen is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// The owned ships that have a promotion path; choosing one opens its promotion.
    /// </summary>
    public class MyRoleTransfer : BaseGui
    {
        public static readonly string GuiName = "MyRoleTransfer";

        public Button myReturnBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;

        private List<Role> myRoles = new List<Role>();

        private void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
        }

        private void OnDisable()
        {
            Global.MainMeManager.MainPlayer.OnRoleUpdated -= SetRoleInTransfer;
        }

        /// <summary>
        /// Lists the ships again whenever one changes, as after a promotion.
        /// </summary>
        public void SetRoleInTransfer()
        {
            Player player = Global.MainMeManager.MainPlayer;
            // This method is itself the handler and runs again on each update, so removing before
            // adding keeps exactly one subscription.
            player.OnRoleUpdated -= SetRoleInTransfer;
            player.OnRoleUpdated += SetRoleInTransfer;
            myRoles = player.myRoles.Concat(player.myGuardRoles).Concat(player.myBackupRoles)
                .Where(r => RoleTransferD.Instance.GetRoleTransferTemplate(r.Id) != null).ToList();
            // Unlike MyRoleInfo, this refills on every call, even when the count of ships is
            // unchanged.
            loopVerticalScrollRect.totalCount = myRoles.Count;
            loopVerticalScrollRect.RefillCells();
            foreach (ScrollIndexCallback1 cell in loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true))
            {
                Role role = myRoles[cell.myIndex];
                cell.text.text = string.Format("{0} {1} Lv{2}", role.Name, role.TypeName, role.Level);
                Button button = cell.GetComponent<Button>();
                button.onClick.RemoveAllListeners();
                // role is declared inside the loop body, so each button's listener captures its
                // own ship.
                button.onClick.AddListener(() => OnClickRole(role));
            }
        }

        void OnClickRole(Role role)
        {
            MyTransferInfo transferInfo = GuiManager.Instance.Open(MyTransferInfo.GuiName) as MyTransferInfo;
            transferInfo.SetRoleInTransfer(role);
        }

        void OnClickReturn()
        {
            Close();
            // Return always leads to the formation screen, which is set up the same way MainGui
            // sets it up.
            MyRoleFormation formation = GuiManager.Instance.Open(MyRoleFormation.GuiName) as MyRoleFormation;
            formation.SetRoleInFormation();
        }
    }
}
