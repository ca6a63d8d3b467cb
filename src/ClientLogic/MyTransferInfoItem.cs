/*
 * One equipment row in the transfer panel. SetEquipMent stores the equipment and redraws the name,
 * count and type labels, blanking all three when given null.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

using Common;

namespace ClientLogic
{
    public class MyTransferInfoItem : BaseGui
    {
        public Text myNameText ;
        public Text myTypeText ;
        public Text myNumText ;

        EquipMent myEquipMent;

        void Awake()
        {
        }
        public void SetEquipMent(EquipMent equipMent)
        {
            myEquipMent = equipMent;
            RefreshAttrib();
        }
        private void RefreshAttrib()
        {
            // Null means an empty slot; clearing every label stops a reused row from showing the
            // previous role's gear.
            if (myEquipMent == null)
            {
                SetTextContent(myNameText, string.Empty);
                SetTextContent(myNumText, string.Empty);
                SetTextContent(myTypeText, string.Empty);
            }
            else
            {
                SetTextContent(myNameText, myEquipMent.Equip.Name);
                // EquipNum is written as plain text, so 3 becomes "3".
                SetTextContent(myNumText, string.Format("{0}", myEquipMent.EquipNum));
                SetTextContent(myTypeText, string.Format("{0}", myEquipMent.Equip.EquipTypeName));
            }
        }
        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
    }
}
