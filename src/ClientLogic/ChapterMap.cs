using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// The chapter scene's map: one button per event of the current sub-chapter, named
    /// "Event_" and its id. The fighting team's next event, the first not yet won, starts its
    /// battle; the others only show their state.
    /// </summary>
    public class ChapterMap : MonoBehaviour
    {
        private void Start()
        {
            Player player = Global.MainMeManager.MainPlayer;
            List<EventTemplate> events = EventD.Instance.GetEvents(player.MainChapter, player.SubChapter);
            EventTemplate next = events.FirstOrDefault(e => !player.completedEvents.Contains(e.MapId));
            foreach (EventTemplate chapterEvent in events)
            {
                GameObject go = new GameObject("Event_" + chapterEvent.Id);
                go.transform.SetParent(transform);
                Button button = go.AddComponent<Button>();
                Text label = new GameObject("Label").AddComponent<Text>();
                label.transform.SetParent(go.transform);
                string state = player.completedEvents.Contains(chapterEvent.MapId) ? "已完成" : chapterEvent == next ? "出击" : "未开放";
                label.text = string.Format("{0} {1}", RoomD.Instance.GetRoomTemplate(chapterEvent.MapId).Chapter, state);
                if (chapterEvent == next)
                {
                    button.onClick.AddListener(() => StartEvent(chapterEvent));
                }
            }
        }

        void StartEvent(EventTemplate chapterEvent)
        {
            Player player = Global.MainMeManager.MainPlayer;
            player.MyRoomType = RoomType.Battle;
            player.myTeamType = TeamType.Main;
            player.MyEventId = chapterEvent.Id;
            player.MyMapId = chapterEvent.MapId;
            SceneService.Instance.ShowCombatScene();
        }
    }
}
