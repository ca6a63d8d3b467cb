/*
 * Round 1 shows a story and summons nine units every time, with a final argument of 0. It also
 * summons 10611–10613, but only when flags 611–613 are unset. The destruction handlers show
 * stories for the 1209x and 1061x units and only set flags for 1630–1635. From round 3 on, three
 * or fewer enemy units triggers a retreat.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_2142 : CombatEventListener
	{
		public ScriptCombat_2142 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowStory(214201);
				
				Summon(0, 2, 11, 12091, 0);
				Summon(0, 7, 9, 12092, 0);
				Summon(0, 9, 7, 12093, 0);
				
				// Units 1630–1635 are flagged by Event_20 to Event_25 with no story.
				Summon(0, 2, 9, 1630, 0);
				Summon(0, 0, 9, 1631, 0);
				Summon(0, 4, 9, 1632, 0);
				Summon(0, 2, 8, 1633, 0);
				Summon(0, 2, 10, 1634, 0);
				Summon(0, 1, 7, 1635, 0);
				
				// Flag and unit IDs differ here: flag 611 guards unit 10611. Event_14 sets flag
				// 611, not 10611, when unit 10611 falls. Changing either side means changing the
				// matching check or handler too.
				if (!ExitFlag(611)) {
					Summon(1, 3, 3, 10611, 240);
				}
				if (!ExitFlag(612)) {
					Summon(1, 2, 3, 10612, 240);
				}
				if (!ExitFlag(613)) {
					Summon(1, 1, 2, 10613, 240);
				}
				
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (UnitDestory(12091)) {
				ShowStory(214202);
				AddFlag(12091);
				return true;
			}
			
			return false;
		}
		
		public bool Event_3()
		{
			if (UnitDestory(12092)) {
				ShowStory(214203);
				AddFlag(12092);
				return true;
			}
			
			return false;
		}
		
		public bool Event_4()
		{
			if (UnitDestory(12093)) {
				ShowStory(214204);
				AddFlag(12093);
				return true;
			}
			
			return false;
		}
		
		public bool Event_5()
		{
			// Example: round 3 with three enemy units retreats; round 2, or four enemy units, does
			// not.
			if( MyRoundNum >= 3 && EnemyUnitNum <= 3 ){
				ShowStory(214205);
				Retreat(1,-1);
				return true;
			}
			
			return false;
		}
		
		public bool Event_14()
		{
			if (UnitDestory(10611)) {
				ShowStory(213007);
				AddFlag(611);
				return true;
			}
			
			return false;
		}
		
		public bool Event_15()
		{
			if (UnitDestory(10612)) {
				ShowStory(213008);
				AddFlag(612);
				return true;
			}
			
			return false;
		}
		
		public bool Event_16()
		{
			if (UnitDestory(10613)) {
				ShowStory(213009);
				AddFlag(613);
				return true;
			}
			
			return false;
		}
		
		public bool Event_20()
		{
			if (UnitDestory(1630)) {
				AddFlag(1630);
				return true;
			}
			
			return false;
		}
		
		public bool Event_21()
		{
			if (UnitDestory(1631)) {
				AddFlag(1631);
				return true;
			}
			
			return false;
		}
		
		public bool Event_22()
		{
			if (UnitDestory(1632)) {
				AddFlag(1632);
				return true;
			}
			
			return false;
		}
		
		public bool Event_23()
		{
			if (UnitDestory(1633)) {
				AddFlag(1633);
				return true;
			}
			
			return false;
		}
		
		public bool Event_24()
		{
			if (UnitDestory(1634)) {
				AddFlag(1634);
				return true;
			}
			
			return false;
		}
		
		public bool Event_25()
		{
			if (UnitDestory(1635)) {
				AddFlag(1635);
				return true;
			}
			
			return false;
		}
	}
}
