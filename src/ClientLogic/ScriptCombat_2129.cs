/*
 * Shows a story on round 1. Each of units 1217–1222 has its own story when destroyed and sets a
 * flag under its ID. No method here summons units. From round 3 on, three or fewer enemy units
 * triggers a retreat.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_2129 : CombatEventListener
	{
		public ScriptCombat_2129 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowStory(212901);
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
			// The threshold here is 3, not 1. For example, round 3 with three enemy units
			// retreats, while four enemy units do not.
			if( MyRoundNum >= 3 && EnemyUnitNum <= 3 ){
				ShowStory(212909);
				Retreat(1,-1);
				return true;
			}
			
			return false;
		}
	}
}
