/*
 * Round 1 shows a dialog, and round 2 summons whichever of 4301–4303 has no flag. Event_3 to
 * Event_5 each show a dialog and set the unit's flag when it is destroyed.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_1127 : CombatEventListener
	{
		public ScriptCombat_1127 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowDialog(112710);
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (MyRoundNum == 2) {
				// With all three flags already set, nothing is shown or summoned, and the method
				// returns false even on round 2.
				if (!ExitFlag(4301) || !ExitFlag(4302) || !ExitFlag(4303)) {
					ShowStory(114102);
					if (!ExitFlag(4301)) {
						Summon(0,1,11,4301,300);
					}
					if (!ExitFlag(4302)) {
						Summon(0,2,12,4302,300);
					}
					if (!ExitFlag(4303)) {
						Summon(0,3,12,4303,300);
					}
					return true;
				}
			}
			
			return false;
		}
		
		public bool Event_3()
		{
			if (UnitDestory(4301)) {
				ShowDialog(112502);
				AddFlag(4301);
				return true;
			}
			
			return false;
		}
		
		public bool Event_4()
		{
			if (UnitDestory(4302)) {
				ShowDialog(112503);
				AddFlag(4302);
				return true;
			}
			
			return false;
		}
		
		public bool Event_5()
		{
			if (UnitDestory(4303)) {
				ShowDialog(112504);
				AddFlag(4303);
				return true;
			}
			
			return false;
		}
	}
}
