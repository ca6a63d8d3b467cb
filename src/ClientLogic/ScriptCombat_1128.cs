/*
 * Round 1 shows a dialog. Enemy round 2 summons 106 and 107 unless they are flagged. Round 3
 * summons three units and calls AdjustHitRate with 100 on each. Destroying 106 or 107 sets that
 * unit's flag.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_1128 : CombatEventListener
	{
		public ScriptCombat_1128 ()
		{
		}
		
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowDialog(112801);
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			// Keyed on EnemyRoundNum, unlike the MyRoundNum checks in the other methods.
			if (EnemyRoundNum ==2) {
				ShowDialog(112810);
				if (!ExitFlag(106)) {
					Summon(1,5,1,106,180);
				}
				if (!ExitFlag(107)) {
					Summon(1,6,2,107,180);
				}
				return true;
			}
			
			return false;
		}
		
		public bool Event_3()
		{
			if (MyRoundNum ==3) {
				ShowDialog(112820);
				Summon(0,6,9,1102,60);
				Summon(0,7,9,2601,60);
				Summon(0,6,10,2602,60);
				AdjustHitRate(0,100,1102);
				AdjustHitRate(0,100,2601);
				AdjustHitRate(0,100,2602);
				return true;
			}
			
			return false;
		}
		
		public bool Event_4()
		{
			if (UnitDestory(106)) {
				AddFlag(106);
				return true;
			}
			
			return false;
		}
		
		public bool Event_5()
		{
			if (UnitDestory(107)) {
				AddFlag(107);
				return true;
			}
			
			return false;
		}
		
		public bool Event_10()
		{
			// Needs both units destroyed, so this dialog waits until the second of the two is
			// gone.
			if (UnitDestory(106) && UnitDestory(107)) {
				ShowDialog(112830);
				return true;
			}
			
			return false;
		}
	}
}
