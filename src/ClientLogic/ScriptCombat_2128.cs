/*
 * Round 1 summons 4304 with a final argument of 330. Round 2 either summons the unflagged units
 * among 1304 and 1208–1210 or just shows story 212803. Destroying each of those four shows a story
 * and sets its flag. From round 3, at most one enemy unit triggers a retreat, and 4304's
 * destruction ends the game with false.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_2128 : CombatEventListener
	{
		public ScriptCombat_2128 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowStory(212801);
				Summon(0, 7, 10, 4304, 330);
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (MyRoundNum == 2) {
				// All four flags set skips RandomEvent entirely and goes to story 212803. Either
				// way round 2 returns true.
				if (!ExitFlag(1304) || !ExitFlag(1208) || !ExitFlag(1209) ||  !ExitFlag(1210)) {
					if(RandomEvent(50))
					{
						ShowStory(212802);
						if (!ExitFlag(1304)) {
							Summon(1, 4, 10, 1304, 300);
						}
						if (!ExitFlag(1208)) {
							Summon(1, 3, 10, 1208, 300);
						}
						if (!ExitFlag(1209)) {
							Summon(1, 2, 11, 1209, 300);
						}
						if (!ExitFlag(1210)) {
							Summon(1, 1, 12, 1210, 300);
						}
						return true;
					}
					else
					{
						ShowStory(212803);
					return true;
					}
				}
				else
				{
						ShowStory(212803);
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
			// Inclusive bounds: round 3 with one enemy unit retreats, while round 3 with two enemy
			// units does not.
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
