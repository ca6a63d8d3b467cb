/*
 * Runs scripted combat events, each method checking one condition. Round 1 shows a dialog, and
 * round 2 shows another and summons units 4301–4303. The remaining methods react to one unit's
 * destruction by setting a flag under that unit's ID, sometimes also showing a dialog or summoning
 * more units. Every method returns true only when its condition held and it acted.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_1125 : CombatEventListener
	{
		public ScriptCombat_1125 ()
		{
		}
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowDialog(112510);
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (MyRoundNum == 2) {
				ShowDialog(112521);
				Summon(0,1,8,4301,330);
				Summon(0,2,9,4302,330);
				Summon(0,3,9,4303,330);
				return true;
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
		
		public bool Event_6()
		{
			// Destroying 1103 plays a story and summons 1104 and 1105; Event_7 and Event_8 then
			// flag those two when they fall.
			if (UnitDestory(1103)) {
				ShowStory(112506);
				Summon(1,6,2,1104,150);
				Summon(1,4,1,1105,150);
				AddFlag(1103);
				return true;
			}
			
			return false;
		}
		
		public bool Event_7()
		{
			if (UnitDestory(1104)) {
				AddFlag(1104);
				return true;
			}
			
			return false;
		}
		
		public bool Event_8()
		{
			if (UnitDestory(1105)) {
				AddFlag(1105);
				return true;
			}
			
			return false;
		}
	}
}
