/*
 * Battle panel that offers a support skill button when the current map's support list includes an
 * event the player has completed. Open reads that list, builds one button for support role "101"
 * and may show a tutorial dialog. A click switches the CellGrid into a cast-skill stage unless the
 * role has already cast. Close destroys the spawned buttons, so each Open starts from an empty
 * Parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
    public class SkillGui : BaseGui
    {
        public static readonly string GuiName = "SkillGui";

        public GameObject ButtonTemplate;

        public GameObject Parent;
        private List<SupportRole> fortRoles = new List<SupportRole>();
        private CellGrid cellGrid;
        public override void Open()
        {
            base.Open();
            // The grid is found by scene path on each Open, so a CombatField/CellGrid object must
            // exist whenever this gui opens.
            cellGrid = GameObject.Find("CombatField/CellGrid").GetComponent<CellGrid>();
            List<int> supports = BattleStageD.Instance.GetSupportRole(Global.MainMeManager.MainPlayer.GetMapID());
            
            if (supports.Count == 0)
            {
                Close();
                return;
            }
            bool show = false;
            // Any single completed event is enough; the loop does not stop early, but the result
            // is the same.
            foreach (var item in supports)
            {
                if (Global.MainMeManager.MainPlayer.completedEvents.Contains(item))
                {
                    show = true;
                }
            }
            if (show)
            {
                var exRole = new SupportRole("101");
                fortRoles.Add(exRole);

                GameObject obj = (GameObject) GameObject.Instantiate(ButtonTemplate);
                GameObjectD.MySetActive(obj,true);
                obj.transform.SetParent(Parent.transform);
                GameObjectD.MySetLocalScale(obj.transform,Vector3.one);
                
                obj.GetComponent<Button>().onClick.AddListener(() => OnClickFortButton(exRole));
                
                obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite/skill/button_" + exRole.Icon);
                ShowGuide();
            }
        }

        private void ShowGuide()
        {
            if (Singleton<DataManager>.getInstance().ClientSetting.ShowTutorial == false)
            {
                return;
            }
            if (Guide.CanShowGuide("SupportGuide10"))
            {
                // The guide forces manual play mode before its dialog opens.
                Singleton<DataManager>.getInstance().ClientSetting.PlayMode = PlayMode.Manual;
                NotifyDialogManager.ShowDialog(100179);
            }
        }

        public override void Close()
        {
            base.Close();
            ClearChild(Parent.transform);
        }

        private void ClearChild(Transform parent)
        {
            // Destroy is deferred to the end of the frame, so removing children while iterating
            // the transform does not skip any.
            foreach (Transform child in parent)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        void OnClickFortButton(SupportRole role)
        {
            if (role.HasCast)
            {
                XUIMidMsg.QuickMsg(null, "已经释放过技能无法再次释放");
                return ;
            }
            cellGrid.GameStage = new GameStageCastSkill(cellGrid, role);
        }
    }
}
