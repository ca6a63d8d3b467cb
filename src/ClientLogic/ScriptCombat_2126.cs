/*
 * Round 1 summons 4304, and round 2 may summon up to four more units. Destroying any of those four
 * shows a story and sets its flag. Event_9 retreats from round 3 on when at most one enemy unit
 * remains. Event_11 calls EndGame(false) once 4304 is destroyed.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_2126 : CombatEventListener
	{
		public ScriptCombat_2126 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowStory(212601);
				Summon(0, 4, 12, 4304, 30);
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (MyRoundNum == 2) {
				// The summon branch needs at least one unset flag and RandomEvent(50) returning
				// true. Both other paths show story 212603, so round 2 always returns true.
				if (!ExitFlag(1304) || !ExitFlag(1208) || !ExitFlag(1209) ||  !ExitFlag(1210)) {
					if(RandomEvent(50))
					{
						ShowStory(212602);
						if (!ExitFlag(1304)) {
							Summon(1, 6, 10, 1304, 90);
						}
						if (!ExitFlag(1208)) {
							Summon(1, 6, 9, 1208, 90);
						}
						if (!ExitFlag(1209)) {
							Summon(1, 7, 9, 1209, 90);
						}
						if (!ExitFlag(1210)) {
							Summon(1, 7, 8, 1210, 90);
						}
						return true;
					}
					else
					{
						ShowStory(212603);
					return true;
					}
				}
				else
				{
						ShowStory(212603);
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
			// Example: round 3 with one enemy unit left triggers this; round 2, or two enemy
			// units, does not. The round has no upper bound.
			if( MyRoundNum >= 3 && EnemyUnitNum <= 1 ){
				ShowStory(212608);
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
