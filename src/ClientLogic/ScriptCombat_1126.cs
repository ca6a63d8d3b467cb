/*
 * Destroying 1108 shows a dialog and summons 1206, 1104 and 1105, each only if its flag is unset.
 * On round 2, any of 4301–4303 without a flag is summoned again. Each destruction handler sets a
 * flag under the destroyed unit's ID, and the ExitFlag checks read those same IDs to decide what
 * is summoned. Methods return true only when they acted.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_1126 : CombatEventListener
	{
		public ScriptCombat_1126 ()
		{
		}
		
		public bool Event_1()
		{
			if (UnitDestory(1108)) {
				ShowDialog(112610);
				AddFlag(1108);
				// Each summon is skipped once that unit's flag is set, so a unit already recorded
				// as destroyed is not placed again.
				if (!ExitFlag(1206)) {
					Summon(1,7,6,1206,180);
				}
				if (!ExitFlag(1104)) {
					Summon(1,7,5,1104,180);
				}
				if (!ExitFlag(1105)) {
					Summon(1,7,4,1105,180);
				}
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (UnitDestory(1206)) {
				ShowDialog(112602);
				AddFlag(1206);
				return true;
			}
			
			return false;
		}
		
		public bool Event_3()
		{
			if (UnitDestory(1104)) {
				AddFlag(1104);
				return true;
			}
			
			return false;
		}
		
		public bool Event_4()
		{
			if (UnitDestory(1105)) {
				AddFlag(1105);
				return true;
			}
			
			return false;
		}
		
		public bool Event_6()
		{
			if (MyRoundNum == 2) {
				// The story plays only if at least one of the three flags is missing; with all
				// three set, round 2 returns false.
				if (!ExitFlag(4301) || !ExitFlag(4302) || !ExitFlag(4303)) {
					ShowStory(114102);
					if (!ExitFlag(4301)) {
						Summon(0,4,12,4301,330);
					}
					if (!ExitFlag(4302)) {
						Summon(0,3,12,4302,330);
					}
					if (!ExitFlag(4303)) {
						Summon(0,2,13,4303,330);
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
