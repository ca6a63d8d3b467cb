/*
 * Shows dialog 314201 on round 1. Once EnemyUnitNum is 6 or fewer, it shows dialog 314211 and
 * makes four unguarded summons, ids 113 to 116. Destruction of 140, 141, 146 or 115 shows a dialog
 * and flags that id.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3142 : CombatEventListener {
		public ScriptCombat_3142() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowDialog(314201);
		return true;
	}
	return false;
}

public bool Event_2(){
	// There is no round check, so this condition depends only on the enemy unit count.
	if(EnemyUnitNum <= 6)
	{
		ShowDialog(314211);
		
		Summon(1,11,12,113,0);
		
		Summon(1,11,11,114,0);
		
		Summon(1,11,10,115,0);
		
		Summon(1,11,9,116,0);
		return true;
	}
	return false;
}

public bool Event_3(){
	if(UnitDestory(140))
	{
		ShowDialog(314220);
		AddFlag(140);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(141))
	{
		ShowDialog(314221);
		AddFlag(141);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(146))
	{
		ShowDialog(314226);
		AddFlag(146);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(115))
	{
		ShowDialog(314215);
		AddFlag(115);
		return true;
	}
	return false;
}

    }
}
