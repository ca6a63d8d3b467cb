/*
 * Displays one role slot in the formation view, holding its role and the fleet mode (main or
 * guard) it was set with. A tap asks the player to activate the role for that fleet. If the fleet
 * is not at home, a confirmation comes first, and oil equal to the fleet's return cost times the
 * role's fuel cost is deducted after success. Holding a press for one second opens the role's
 * attribute panel. A null role hides the slot's button, which also stops taps from doing anything.
 */
using System.Collections;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class MyRoleFormationItem : BaseGui
    {
        public Button myBackgroundBtn;
        public Image myIcon;

        public Text myNameText;

        public Text myTypeText;

        public Text myLevelText;

        public GameObject myFrontBG;

        private Role myRole;

        private RoleActiveType myRoleActiveType;

        private bool myMouseDown = false;

        private UGUIEventListener myEventListener;

        private Coroutine myRoleAttribCoro;

        private void Awake()
        {
            this.myBackgroundBtn.onClick.AddListener(OnClick);

            myEventListener = UGUIEventListener.Get(gameObject);
            // The handlers are removed before being added, so a second Awake on the same shared
            // listener does not double them.
            myEventListener.MyOnDown -= MyEventListener_onDown;
            myEventListener.MyOnUp -= MyEventListener_onUp;

            myEventListener.MyOnDown += MyEventListener_onDown;
            myEventListener.MyOnUp += MyEventListener_onUp;
        }

        public void SetRole(Role _myRole, RoleActiveType roleActiveType)
        {
            myRole = _myRole;
            myRoleActiveType = roleActiveType;
            RefreshInfo();
        }

        private void MyEventListener_onDown(GameObject go)
        {
            myMouseDown = true;
            // Any pending timer is stopped on each new press, so only the latest press can open
            // the attribute panel.
            if (myRoleAttribCoro != null)
            {
                StopCoroutine(myRoleAttribCoro);
            }
            myRoleAttribCoro = StartCoroutine(DelayShowRoleAttrib());
        }

        private void MyEventListener_onUp(GameObject go)
        {
            myMouseDown = false;
        }

        private IEnumerator DelayShowRoleAttrib()
        {
            yield return new WaitForSeconds(1.0f);

            // If the press was released within the second, myMouseDown is false and nothing opens.
            // This is how a long press is told apart from a tap.
            if (myMouseDown)
            {
                var open = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
                open.gameObject.MySetActive(true);

                open.SetRoleAttrib(myRole, false);
            }
            yield return null;
        }

        private void RefreshInfo()
        {
            if (myRole == null)
            {
                myBackgroundBtn.gameObject.MySetActive(false);
                return;
            }
            else
            {
                myBackgroundBtn.gameObject.MySetActive(true);
            }

            // The icon is loaded by role id. For example, id 12 loads "sprite/rolehead/h_12".
            this.myIcon.sprite = Resources.Load<Sprite>("sprite/rolehead/h_" + myRole.Id);
            SetTextContent(this.myNameText, myRole.Name);

            SetTextContent(this.myTypeText, myRole.TypeName);

            SetTextContent(this.myLevelText, myRole.Level.ToString());

            if (myFrontBG != null)
            {
                // The front overlay shows while the player's fleet of this mode is not at home.
                myFrontBG.MySetActive(!Global.MainMeManager.MainPlayer.IsInHome(myRoleActiveType));
            }
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnClick()
        {
            if (myRole == null)
            {
                return;
            }

            // If the mode is neither Main nor Guard, cost stays 0 and the message stays empty.
            bool inHome = true;
            Player player = Global.MainMeManager.MainPlayer;

            int cost = 0;
            string msg = string.Empty;

            inHome = player.IsInHome(myRoleActiveType);

            if (myRoleActiveType == RoleActiveType.Main)
            {
                // For example, a fleet return cost of 3 times a role fuel cost of 20 gives 60 oil.
                // The message differs depending on whether the role is already in the active list.
                cost = player.MyMainToHomeCost * myRole.FuelCost;
                if (player.myRoles.Contains(myRole))
                {
                    msg = string.Format("该舰船正在前线，是否消耗{0}燃油将其召回？", cost);
                }
                else
                {
                    msg = string.Format("舰队正在前线，是否消耗{0}燃油派遣本舰前往？", cost);
                }
            }
            else if (myRoleActiveType == RoleActiveType.Guard)
            {
                cost = player.MyEscortToHomeCost * myRole.FuelCost;
                if (player.myGuardRoles.Contains(myRole))
                {
                    msg = string.Format("该舰船正在前线，是否消耗{0}燃油将其召回？", cost);
                }
                else
                {
                    msg = string.Format("舰队正在前线，是否消耗{0}燃油派遣本舰前往？", cost);
                }
            }

            if (!inHome)
            {
                MessageBox.ShowMsg(msg,
                    delegate
                    {
                        // Oil is deducted only after RoleActive succeeds. On failure, a notice is
                        // shown instead and nothing is charged.
                        if (!player.RoleActive(myRole, myRoleActiveType))
                        {
                            var notify = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                            notify.gameObject.MySetActive(true);
                            notify.SetSystemNotify("舰队已满", 3f);
                        }
                        else
                        {
                            SystemNotify.ShowNotify(string.Format("油耗{0}", cost), 3f);
                            player.CostItem(TacticalEquipType.Oil, cost, ItemCostSource.MOVE);
                        }
                    },
                    delegate
                    {
                    });
            }
            else
            {
                // At home, the role is activated directly, with no confirmation and no oil cost.
                if (!Global.MainMeManager.MainPlayer.RoleActive(myRole, myRoleActiveType))
                {
                    var notify = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                    notify.gameObject.MySetActive(true);
                    notify.SetSystemNotify("舰队已满", 3f);
                }
            }

        }
    }
}
