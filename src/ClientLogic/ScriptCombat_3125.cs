/*
 * Shows dialog 312501 when MyRoundNum is 1 and dialog 312503 once unit 141 is destroyed, and sets
 * no flags.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3125 : CombatEventListener {
		public ScriptCombat_3125() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowDialog(312501);
		return true;
	}
	return false;
}

public bool Event_2(){
	if(UnitDestory(141))
	{
		ShowDialog(312503);
		return true;
	}
	return false;
}

    }
}
