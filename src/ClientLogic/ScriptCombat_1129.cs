/*
 * Only round 2 summons anything: each of 4301–4303 whose flag is unset is placed with a final
 * argument of 0. Destroying one of them shows its dialog and sets its flag.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_1129 : CombatEventListener
	{
		public ScriptCombat_1129 ()
		{
		}
		
		public bool Event_6()
		{
			if (MyRoundNum == 2) {
				// With all three flags set, this returns false and shows no story.
				if (!ExitFlag(4301) || !ExitFlag(4302) || !ExitFlag(4303)) {
					ShowStory(114102);
					if (!ExitFlag(4301)) {
						Summon(0,2,11,4301,0);
					}
					if (!ExitFlag(4302)) {
						Summon(0,3,11,4302,0);
					}
					if (!ExitFlag(4303)) {
						Summon(0,4,12,4303,0);
					}
					return true;
				}
			}
			
			return false;
		}
		
		public bool Event_7()
		{
			if (UnitDestory(4301)) {
				ShowDialog(112502);
				AddFlag(4301);
				return true;
			}
			
			return false;
		}
		
		public bool Event_8()
		{
			if (UnitDestory(4302)) {
				ShowDialog(112503);
				AddFlag(4302);
				return true;
			}
			
			return false;
		}
		
		public bool Event_9()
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
