/*
 * Lists a battle's rewards. InitData clears the list container, then clones the spoils template
 * once per bonus, parents the clone under the list, activates it and hands it its bonus data.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// The spoils of a battle: one SpoilsTemplate per bonus, made from the hidden template.
    /// </summary>
    public class VictorySpoilsGui : BaseGui
    {
        public static readonly string GuiName = "VictorySpoilsGui";

        public GameObject SpoilsTemplate;
        public GameObject SpoilsList;
        public Button CloseButton;

        private void Awake()
        {
            CloseButton.onClick.AddListener(Close);
        }

        public void InitData(List<BonusD.BonusData> data)
        {
            foreach (Transform child in SpoilsList.transform)
            {
                // Destroy takes effect at the end of the frame, so the old children still exist
                // while the new ones are added; once they go, only the new items remain.
                Destroy(child.gameObject);
            }
            foreach (BonusD.BonusData bonus in data)
            {
                GameObject item = (GameObject)Instantiate(SpoilsTemplate);
                item.transform.SetParent(SpoilsList.transform);
                item.MySetActive(true);
                item.GetComponent<SpoilsTemplate>().InitData(bonus);
            }
        }
    }
}
