/*
 * Round 1 shows a dialog and summons up to five units, and round 2 summons up to three more. Each
 * summon is skipped when ExitFlag reports that unit's ID. The destruction handlers set those
 * flags, and for 4301–4303 they also show a dialog.
 */
using ClientLogic;
using Common;

namespace ClientLogic
{
	public class ScriptCombat_1141 : CombatEventListener
	{
		public ScriptCombat_1141 ()
		{
		}
		
		/// <summary>
		/// Round 1 always shows the dialog and returns true, even when all five flags are set and
		/// nothing is summoned.
		/// </summary>
		public bool Event_1()
		{
			if (MyRoundNum == 1) {
				ShowDialog(114110);
				if (!ExitFlag(1206)) {
					Summon(1,5,5,1206,240);
				}
				if (!ExitFlag(1103)) {
					Summon(1,4,5,1103,240);
				}
				if (!ExitFlag(1104)) {
					Summon(1,3,4,1104,240);
				}
				if (!ExitFlag(1105)) {
					Summon(1,2,4,1105,240);
				}
				if (!ExitFlag(1108)) {
					Summon(1,1,3,1108,240);
				}
				return true;
			}
			
			return false;
		}
		
		public bool Event_2()
		{
			if (MyRoundNum == 2) {
				// Unlike round 1, round 2 needs at least one missing flag; with all three set it
				// returns false and shows no story.
				if (!ExitFlag(4301) || !ExitFlag(4302) || !ExitFlag(4303)) {
					ShowStory(114102);
					if (!ExitFlag(4301)) {
						Summon(0,6,11,4301,300);
					}
					if (!ExitFlag(4302)) {
						Summon(0,5,11,4302,300);
					}
					if (!ExitFlag(4303)) {
						Summon(0,4,12,4303,300);
					}
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Each handler writes the flag the summon checks read. For example, destroying 1104 sets
		/// flag 1104, so a later ExitFlag(1104) skips that summon.
		/// </summary>
		public bool Event_4()
		{
			if (UnitDestory(1206)) {
				AddFlag(1206);
				return true;
			}
			
			return false;
		}
		
		public bool Event_5()
		{
			if (UnitDestory(1104)) {
				AddFlag(1104);
				return true;
			}
			
			return false;
		}
		
		public bool Event_6()
		{
			if (UnitDestory(1105)) {
				AddFlag(1105);
				return true;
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
