/*
 * One list row bound to a ship, an owned equip and the slot index being changed. The equip button
 * passes all three to MeManager.DoEquip, and the recycle button opens EquipRecycle for this piece.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// One owned piece that fits the slot being changed: fit it, or recycle it.
    /// </summary>
    public class MyRoleEquipItem : BaseGui
    {
        public GameObject myBackGround;
        public Image myIcon;
        public Text myNameText;
        public Text myNumText;
        public Button myEquipBtn;
        public Button myRecycleBtn;

        private Role myRole;
        private Equip myEquip;
        private int myIndex;

        private void Awake()
        {
            myEquipBtn.onClick.AddListener(OnClickEquip);
            myRecycleBtn.onClick.AddListener(OnClickRecycle);
        }

        /// <summary>
        /// A null equip leaves the row empty.
        /// </summary>
        public void SetEquipMent(Role role, Equip equip, int index)
        {
            // All three are stored before the null check, so a reused row given a null equip still
            // carries the ship and slot but no piece.
            myRole = role;
            myEquip = equip;
            myIndex = index;
            myBackGround.MySetActive(equip != null);
            if (equip != null)
            {
                myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + equip.Icon);
                myNameText.text = equip.Name;
                // Shows the piece's Amount with an x prefix, e.g. Amount 3 reads "x3".
                myNumText.text = string.Format("x{0}", equip.Amount);
            }
        }

        void OnClickEquip()
        {
            Global.MainMeManager.DoEquip(myRole, myEquip, myIndex);
        }

        void OnClickRecycle()
        {
            EquipRecycle equipRecycle = GuiManager.Instance.Open(EquipRecycle.GuiName) as EquipRecycle;
            equipRecycle.SetEquipInfo(myEquip);
        }
    }
}
