/*
 * Event_1 has no round check: while any of flags 105–108 is unset, it shows a dialog and summons
 * each missing unit. Once the destruction handlers have set all four flags, it returns false.
 * Rounds 2 and 4 summon fixed units without any flag check. Round 4 also calls AdjustHitRate with
 * 100 for both of its units.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_1142 : CombatEventListener
	{
		public ScriptCombat_1142 ()
		{
		}
		
		public bool Event_1()
		{
			if (!ExitFlag(105) || !ExitFlag(106) || !ExitFlag(107) || !ExitFlag(108)) {
				ShowDialog(114201);
				if (!ExitFlag(105)) {
					Summon(1, 8, 5, 105, 120);
				}
				if (!ExitFlag(106)) {
					Summon(1, 8, 6, 106, 120);
				}
				if (!ExitFlag(107)) {
					Summon(1, 9, 4, 107, 120);
				}
				if (!ExitFlag(108)) {
					Summon(1, 9, 5, 108, 120);
				}
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (UnitDestory(105)) {
				AddFlag(105);
				return true;
			}
			
			return false;
		}
		
		public bool Event_3()
		{
			if (UnitDestory(106)) {
				AddFlag(106);
				return true;
			}
			
			return false;
		}
		
		public bool Event_4()
		{
			if (UnitDestory(107)) {
				AddFlag(107);
				return true;
			}
			
			return false;
		}
		
		public bool Event_5()
		{
			// Only 108's destruction shows a dialog; the other three handlers just set flags.
			if (UnitDestory(108)) {
				ShowDialog(114213);
				AddFlag(108);
				return true;
			}
			
			return false;
		}
		
		public bool Event_6()
		{
			if (MyRoundNum == 2) {
				ShowDialog(114205);
				Summon(0, 8, 10, 101, 60);
				Summon(0, 9, 9, 102, 60);
				return true;
			}
			
			return false;
		}
		
		public bool Event_7()
		{
			if (MyRoundNum == 4) {
				ShowDialog(114221);
				Summon(0, 1, 2, 1201, 0);
				Summon(0, 2, 2, 1202, 0);
				AdjustHitRate(0, 100, 1201);
				AdjustHitRate(0, 100, 1202);
				return true;
			}
			
			return false;
		}
	}
}
