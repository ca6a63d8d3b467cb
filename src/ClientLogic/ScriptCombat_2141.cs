/*
 * Round 1 shows a story and summons up to ten units, skipping any whose flag is set. The four-unit
 * group 1304 and 1208–1210 uses a final argument of 240, and 1217–1222 use 180. Round 3 summons
 * 12699 without a check. Only 1217–1222 have destruction handlers here, each showing a story and
 * setting the flag under its ID.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_2141 : CombatEventListener
	{
		public ScriptCombat_2141 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowStory(18940917);
				
				// These flag IDs match those set by the destruction handlers in
				// ScriptCombat_2126–2130, so units flagged there are not placed here.
				if (!ExitFlag(1304)) {
					Summon(1, 9, 9, 1304, 240);
				}
				if (!ExitFlag(1208)) {
					Summon(1, 9, 8, 1208, 240);
				}
				if (!ExitFlag(1209)) {
					Summon(1, 9, 7, 1209, 240);
				}
				if (!ExitFlag(1210)) {
					Summon(1, 9, 6, 1210, 240);
				}
				if (!ExitFlag(1217)) {
					Summon(1, 10, 9, 1217, 180);
				}
				if (!ExitFlag(1218)) {
					Summon(1, 10, 8, 1218, 180);
				}
				if (!ExitFlag(1219)) {
					Summon(1, 10, 7, 1219, 180);
				}
				if (!ExitFlag(1220)) {
					Summon(1, 10, 6, 1220, 180);
				}
				if (!ExitFlag(1221)) {
					Summon(1, 10, 5, 1221, 180);
				}
				if (!ExitFlag(1222)) {
					Summon(1, 10, 4, 1222, 180);
				}
				
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			// Fires on round 3, not 2, and summons 12699 without any flag check.
			if (MyRoundNum == 3) {
				ShowStory(18940918);
				Summon(0, 9, 11, 12699, 60);
				return true;
			}
			
			return false;
		}
		
		public bool Event_3()
		{
			if (UnitDestory(1217)) {
				ShowStory(212903);
				AddFlag(1217);
				return true;
			}
			
			return false;
		}
		
		public bool Event_4()
		{
			if (UnitDestory(1218)) {
				ShowStory(212904);
				AddFlag(1218);
				return true;
			}
			
			return false;
		}
		
		public bool Event_5()
		{
			if (UnitDestory(1219)) {
				ShowStory(212905);
				AddFlag(1219);
				return true;
			}
			
			return false;
		}
		
		public bool Event_6()
		{
			if (UnitDestory(1220)) {
				ShowStory(212906);
				AddFlag(1220);
				return true;
			}
			
			return false;
		}
		
		public bool Event_7()
		{
			if (UnitDestory(1221)) {
				ShowStory(212907);
				AddFlag(1221);
				return true;
			}
			
			return false;
		}
		
		public bool Event_8()
		{
			if (UnitDestory(1222)) {
				ShowStory(212908);
				AddFlag(1222);
				return true;
			}
			
			return false;
		}
	}
}
