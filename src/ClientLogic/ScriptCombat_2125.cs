/*
 * Shows a dialog on round 1 and another when each of units 1117–1120 is destroyed. No flags are
 * set or read, so nothing is recorded about these units.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_2125 : CombatEventListener
	{
		public ScriptCombat_2125 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowDialog(212501);
				return true;
			}
			
			return false;
		}
		
		public bool Event_3()
		{
			if (UnitDestory(1117)) {
				ShowDialog(212507);
				return true;
			}
			
			return false;
		}
		
		public bool Event_4()
		{
			if (UnitDestory(1118)) {
				ShowDialog(212508);
				return true;
			}
			
			return false;
		}
		
		public bool Event_5()
		{
			if (UnitDestory(1119)) {
				ShowDialog(212509);
				return true;
			}
			
			return false;
		}
		
		public bool Event_6()
		{
			if (UnitDestory(1120)) {
				ShowDialog(212510);
				return true;
			}
			
			return false;
		}
	}
}
