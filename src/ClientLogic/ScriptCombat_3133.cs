/*
 * Round 1 summons 12099 unless it is flagged, and round 2 summons 656 and 657 with no flag check.
 * Destruction of 650, 656 or 657 shows a dialog, and none of these handlers sets a flag.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3133 : CombatEventListener {
		public ScriptCombat_3133() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		if(!ExitFlag(12099))
		{
			
			Summon(0,5,4,12099,0);
		}
		return true;
	}
	return false;
}

public bool Event_2(){
	if(UnitDestory(650))
	{
		ShowDialog(313301);
		return true;
	}
	return false;
}

public bool Event_3(){
	if(MyRoundNum == 2)
	{
		ShowDialog(313304);
		Summon(1,10,12,656,0);
		Summon(1,11,12,657,0);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(656))
	{
		ShowDialog(313310);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(657))
	{
		ShowDialog(313311);
		return true;
	}
	return false;
}

    }
}
