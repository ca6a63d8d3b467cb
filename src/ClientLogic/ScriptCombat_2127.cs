/*
 * Round 1 summons 4304 with a final argument of 0, and round 2 may summon the 1304 and 1208–1210
 * group. The destruction handlers reuse ScriptCombat_2126's story IDs and set flags under the unit
 * IDs. From round 3 on, one or fewer enemy units triggers a retreat. Losing 4304 calls
 * EndGame(false).
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_2127 : CombatEventListener
	{
		public ScriptCombat_2127 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowStory(212701);
				Summon(0, 7, 11, 4304, 0);
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (MyRoundNum == 2) {
				// Summons happen only when a flag is missing and RandomEvent(50) is true.
				// Otherwise story 212703 plays, so round 2 returns true on every path.
				if (!ExitFlag(1304) || !ExitFlag(1208) || !ExitFlag(1209) ||  !ExitFlag(1210)) {
					if(RandomEvent(50))
					{
						ShowStory(212702);
						if (!ExitFlag(1304)) {
							Summon(1, 2, 11, 1304, 330);
						}
						if (!ExitFlag(1208)) {
							Summon(1, 1, 11, 1208, 330);
						}
						if (!ExitFlag(1209)) {
							Summon(1, 2, 12, 1209, 330);
						}
						if (!ExitFlag(1210)) {
							Summon(1, 1, 12, 1210, 330);
						}
						return true;
					}
					else
					{
						ShowStory(212703);
					return true;
					}
				}
				else
				{
						ShowStory(212703);
					return true;
				}
			}
			
			return false;
		}
		
		public bool Event_3()
		{
			if (UnitDestory(1304)) {
				ShowStory(212604);
				AddFlag(1304);
				return true;
			}
			
			return false;
		}
		
		public bool Event_4()
		{
			if (UnitDestory(1208)) {
				ShowStory(212605);
				AddFlag(1208);
				return true;
			}
			
			return false;
		}
		
		public bool Event_5()
		{
			if (UnitDestory(1209)) {
				ShowStory(212606);
				AddFlag(1209);
				return true;
			}
			
			return false;
		}
		
		public bool Event_6()
		{
			if (UnitDestory(1210)) {
				ShowStory(212607);
				AddFlag(1210);
				return true;
			}
			
			return false;
		}
		
		public bool Event_9()
		{
			// Same trigger as ScriptCombat_2126 but with story 212611. Example: round 5 with zero
			// enemy units qualifies, since both checks are inclusive.
			if( MyRoundNum >= 3 && EnemyUnitNum <= 1 ){
				ShowStory(212611);
				Retreat(1,-1);
				return true;
			}
			
			return false;
		}
		
		public bool Event_11()
		{
			if (UnitDestory(4304)) {
				ShowStory(212609);
				EndGame(false);
				return true;
			}
			
			return false;
		}
	}
}
