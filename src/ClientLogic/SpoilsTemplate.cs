/*
 * One reward icon in a spoils list. InitData shows the count and picks the icon folder from the
 * bonus type, and a click opens a detail window for equipment or roles.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
	public class SpoilsTemplate:MonoBehaviour
	{
        public Button SpoilsButton;
        public Text CounText;
        public Image Icon;
        public Image myQualityFlag;
		
		private BonusD.BonusData data;
		
		public void InitData(BonusD.BonusData data)
		{
			this.data = data;
			CounText.text = data.num.ToString();
			SpoilsButton.onClick.AddListener(OnClick);
			// Equipment icons come from an entity created from the id, with its quality frame
			// shown; items and roles hide the frame and use the id directly in the sprite path.
			if (data.type == BonusType.Equip || data.type == BonusType.EType)
			{
                Equip equip = PropertyD.Instance.CreatePropertyEntity<Equip>(this.data.id);
                GameObjectD.MySetActive(myQualityFlag.gameObject, true);
                Icon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + equip.Icon);
                myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + equip.Quality);
			}
			if  (data.type == BonusType.Item)
			{
                GameObjectD.MySetActive(myQualityFlag.gameObject, false);
				Icon.sprite = Resources.Load<Sprite> ("sprite/item/item_" + this.data.id);
			}
            if (data.type == BonusType.RType || data.type == BonusType.Role )
            {
                GameObjectD.MySetActive(myQualityFlag.gameObject, false);
                Icon.sprite = Resources.Load<Sprite>("sprite/rolehead/h_" + this.data.id);
            }
		}
		private void OnClick()
		{
			if (data.type == BonusType.Equip || data.type == BonusType.EType)
			{
                // A fresh entity is created for the detail view, separate from the one used for
                // the icon.
                Equip equip = PropertyD.Instance.CreatePropertyEntity<Equip>(data.id);
				
				EquipSimpleInfo equipInfo = (EquipSimpleInfo)GuiManager.Instance.Open(EquipSimpleInfo.GuiName);
                equipInfo.SetEquipInfo(equip);
			}
            else if (data.type == BonusType.Role ||  data.type == BonusType.RType )
            {
                MyRoleAttrib roleAttrib = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
                GameObjectD.MySetActive(roleAttrib.gameObject, true);
                Role MyRole = Singleton<GameRoleManager>.getInstance().GenerateRole(false, new RoleCreateInfo(data.id.ToString(), 1, 0));
                roleAttrib.SetRoleAttrib(MyRole, false);
            }
		}
	}
}
