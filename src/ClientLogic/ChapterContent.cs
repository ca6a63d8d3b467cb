/*
 * Drives the chapter selection screen. SetChapterContent builds the list of unlocked main and sub
 * chapter pairs and then calls RefreshInfo, so it must run after the screen opens and before any
 * refresh. RefreshInfo sizes the looping scroll view at three chapters per row and writes the
 * player's resource amounts. It then schedules itself again every 0.1 seconds while the screen
 * stays active. On those timed passes, the ChapterItem slots are refilled only when the row
 * indices shown by the scroll view have changed. The buttons close the screen and open other
 * screens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
	public class ChapterContent : BaseGui
	{
        public static readonly string GuiName = "ChapterContent";
		public Button myReturnBtn;
		public Button myChapterContentBtn;
		public Button myEctypeGuitBtn;
		public Button myTutorialGuiBtn;
		public Button myInstructionsBtn;
		public LoopVerticalScrollRect loopVerticalScrollRect;
		public Text myMoneyText;
		public Text myOilText;
		public Text myBombText;
		public Text myIronText;
		public Text myAluminumText;
		public GameObject myNewChapterGo;
		public GameObject myNewTutorialGo;
		private ChapterItem[] chapterContentItems;
		private ScrollIndexCallback1[] myScrollIndexCallback1s;
		/// <summary>
		/// Row indices seen on the previous pass, in hierarchy order; IsItemChanged compares
		/// against them and replaces them.
		/// </summary>
		private List<int> myItemIndexs = new List<int>();
		/// <summary>
		/// Chapter slots per scroll row; RefreshItem reads ChapterItem children 0 to 2 of each row,
		/// so every row object needs at least this many.
		/// </summary>
		private int perColCount = 3;
		private List<ChapterItemInfo> myChapterItemInfoList;
		void Awake()
		{
			myReturnBtn.onClick.AddListener(OnClickReturn);
			myChapterContentBtn.onClick.AddListener(OnClickChapterContent);
			myEctypeGuitBtn.onClick.AddListener(OnClickEctype);
			myTutorialGuiBtn.onClick.AddListener(OnClickTutorial);
			myInstructionsBtn.onClick.AddListener(OnClickInstructions);
		}

		public override void Open()
		{
			base.Open();
			GuiManager.Instance.Open(PlayAudioGui.GuiName);
			Guide.ShowGuide("OperateGuide02");
		}
		public void SetChapterContent()
		{
			var mePlayer = Global.MainMeManager.MainPlayer;
			myChapterItemInfoList = GetChapterItemInfo();
			//新章节提示
            GameObjectD.MySetActive(myNewChapterGo, mePlayer.MyNewChapter);
            // The tutorial marker shows whenever the list returned by GetSignTutorial is
            // non-empty.
            GameObjectD.MySetActive(myNewTutorialGo, mePlayer.GetSignTutorial().Count > 0);
			RefreshInfo();
		}

		void OnDisable()
		{
		}

		private void OnChapterContentUpdated()
		{
			RefreshInfo(true);
		}
		private void RefreshInfo(bool force = false)
		{
			// Returning here also ends the 0.1 second polling chain, because the reschedule at the
			// bottom is skipped; the next SetChapterContent starts it again.
			if (gameObject.activeInHierarchy == false)
				return;
			if (loopVerticalScrollRect == null)
				return;
			int totalCount = myChapterItemInfoList.Count;
			// Row count is the ceiling of chapters divided by three: 7 chapters give (7-1)/3+1 = 3
			// rows, 6 give 2, and 0 give (-1)/3+1 = 1 row of blank slots, since integer division
			// truncates toward zero.
			int newCount = (totalCount - 1) / perColCount + 1;
			// Cells are rebuilt only when the row count differs, so the repeated timed passes do
			// not refill the view each time.
			if (loopVerticalScrollRect.totalCount != newCount)
			{
				loopVerticalScrollRect.totalCount = newCount;
				loopVerticalScrollRect.RefillCells();
			}
			Player player = Global.MainMeManager.MainPlayer;
			myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.MONEY));
			myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.OIL));
			myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.BOMB));
			myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.IRON));
			myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.ALUMINUM));
			RefreshItem(force);

			// Self-rescheduling poll; these passes are not forced, so slots are rewritten only
			// when IsItemChanged reports a difference.
			JobManager.Instance.AddJobEventHandler(0.1f,
				(ob) => { RefreshInfo(); }
			);
		}

		private void OnClickReturn()
		{
			Close();
			GuiManager.Instance.Open(MainGui.GuiName);
		}
		private void OnClickChapterContent()
		{
		}
		private void OnClickEctype()
		{
			Close();
			GuiManager.Instance.Open(EctypeGui.GuiName);
			Global.MainMeManager.MainPlayer.combatUIType = CombatUIType.INSTANCE;
		}
		private void OnClickTutorial()
		{
			Close();
			GuiManager.Instance.Open(TutorialGui.GuiName);
			Global.MainMeManager.MainPlayer.combatUIType = CombatUIType.TUTORIAL;
		}
		private void OnClickInstructions()
		{
			MyInstructions myInstructions= (MyInstructions)GuiManager.Instance.Open(MyInstructions.GuiName);
			myInstructions.SetMyInstructions("stage3");
		}
		private void SetTextContent(Text target, string content)
		{
			if (target != null)
			{
				target.text = content;
			}
		}

		/// <summary>
		/// Gathers myIndex from every ScrollIndexCallback1 under the scroll view, including
		/// inactive ones, and compares the values position by position with the stored list. A
		/// different count or any mismatch stores the new list and returns true. With an empty
		/// stored list, any cells at all count as a change.
		/// </summary>
		bool IsItemChanged()
		{
			myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
			int index = 0;
			bool isChanged = false;
			int myItemIndexCount = myItemIndexs.Count;
			int myScrollIndexCount = myScrollIndexCallback1s.Length;
			List<int> newItemIndex = new List<int>();
			foreach (ScrollIndexCallback1 script in myScrollIndexCallback1s)
			{
				newItemIndex.Add(script.myIndex);
				if (myItemIndexCount > index)
				{
					if (myItemIndexs[index] != newItemIndex[index])
					{
						isChanged = true;
					}
				}
				index++;
			}
			if (myItemIndexCount != myScrollIndexCount)
			{
				this.myItemIndexs = newItemIndex;
				return true;
			}
			if (isChanged)
			{
				this.myItemIndexs = newItemIndex;
			}
			return isChanged;
		}
		private void RefreshItem( bool force = false )
		{
			if (!force)
			{
				if (IsItemChanged() == false)
				{
					return;
				}
			}
			myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
			int totalCount = myChapterItemInfoList.Count;
			foreach (ScrollIndexCallback1 script in myScrollIndexCallback1s)
			{
				this.chapterContentItems = script.GetComponentsInChildren<ChapterItem>(true);
				for (int i = 0; i < perColCount; ++i)
				{
					// Flat list index is row times three plus slot: row 2, slot 1 gives 7; indices
					// past the list get -1, -1, which ChapterItem treats as an empty slot.
					int index = script.myIndex * perColCount + i;
					var item = this.chapterContentItems[i];
	                GameObjectD.MySetActive(item.gameObject, true);
					if (index < totalCount)
					{
						item.SetChapterContentItem(myChapterItemInfoList[index].MainChapter, myChapterItemInfoList[index].SubChapter);
					}
					else
					{
						item.SetChapterContentItem(-1, -1);
					}
				}
			}
		}
		/// <summary>
		/// Lists main chapters 1 up to one past the last completed, capped at the number of main
		/// chapters, adding every sub chapter of each. With 5 main chapters and 2 completed,
		/// chapters 1 to 3 are listed; with all 5 completed, 6 is capped to 5. The numbers come
		/// from counting up from 1, not from the values in GetAllMainChapters.
		/// </summary>
		private List<ChapterItemInfo> GetChapterItemInfo()
		{
			List<ChapterItemInfo> ret = new List<ChapterItemInfo>();
			Player player = Global.MainMeManager.MainPlayer;
			List<int> allMainChapters = RoomD.Instance.GetAllMainChapters();
			int maxCompletedMainChapter = player.MyCompletedMainChapter + 1;
			int allMainChaptersCount = allMainChapters.Count;
			if (maxCompletedMainChapter > allMainChaptersCount)
				maxCompletedMainChapter = allMainChaptersCount;
			for (int mainChapter = 1; mainChapter <= maxCompletedMainChapter; mainChapter++)
			{
				List<int> allSubChapters = RoomD.Instance.GetAllSubChapters(mainChapter);
				foreach (int subChapter in allSubChapters)
				{
					ChapterItemInfo info = new ChapterItemInfo();
					info.MainChapter = mainChapter;
					info.SubChapter = subChapter;
					ret.Add(info);
				}
			}
			return ret;
		}
	}
}
