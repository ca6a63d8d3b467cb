/*
 * Round 1 summons the unflagged units among 1217–1222, and round 2 the unflagged ones among
 * 608–610. Each of these nine units has a destruction handler that shows its own story and sets a
 * flag under its ID. The retreat waits until round 5 and needs three or fewer enemy units.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_2130 : CombatEventListener
	{
		public ScriptCombat_2130 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowStory(213001);
				// These IDs match the flags ScriptCombat_2129 sets on destruction, and any flagged
				// unit is skipped here. Round 1 returns true even if all six are skipped.
				if (!ExitFlag(1217)) {
					Summon(1, 6, 3, 1217, 300);
				}
				if (!ExitFlag(1218)) {
					Summon(1, 5, 3, 1218, 300);
				}
				if (!ExitFlag(1219)) {
					Summon(1, 4, 4, 1219, 300);
				}
				if (!ExitFlag(1220)) {
					Summon(1, 3, 3, 1220, 300);
				}
				if (!ExitFlag(1221)) {
					Summon(1, 2, 4, 1221, 300);
				}
				if (!ExitFlag(1222)) {
					Summon(1, 1, 4, 1222, 300);
				}
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (MyRoundNum == 2) {
				ShowStory(213002);
				// Round 2 shows its story and returns true even when flags 608–610 are all set and
				// nothing is summoned.
				if (!ExitFlag(608)) {
					Summon(1, 7, 10, 608, 300);
				}
				if (!ExitFlag(609)) {
					Summon(1, 6, 11, 609, 300);
				}
				if (!ExitFlag(610)) {
					Summon(1, 5, 11, 610, 300);
				}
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
		
		public bool Event_9()
		{
			// Later start than the other retreats: round 4 with two enemy units does not trigger,
			// round 5 with two does.
			if( MyRoundNum >= 5 && EnemyUnitNum <= 3 ){
				ShowStory(213003);
				Retreat(1,-1);
				return true;
			}
			
			return false;
		}
		
		public bool Event_11()
		{
			// Handlers for 608–610 follow the same pattern with stories 213004–213006, so round
			// 2's checks see these units as gone.
			if (UnitDestory(608)) {
				ShowStory(213004);
				AddFlag(608);
				return true;
			}
			
			return false;
		}
		
		public bool Event_12()
		{
			if (UnitDestory(609)) {
				ShowStory(213005);
				AddFlag(609);
				return true;
			}
			
			return false;
		}
		
		public bool Event_13()
		{
			if (UnitDestory(610)) {
				ShowStory(213006);
				AddFlag(610);
				return true;
			}
			
			return false;
		}
	}
}
