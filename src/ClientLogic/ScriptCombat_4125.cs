/*
 * Waves are keyed to both counters. EnemyRoundNum 1 and 3 add units with first argument 1, and
 * MyRoundNum 2 adds two units with first argument 0. Event_4 calls Retreat(1, -1) when
 * EnemyUnitNum is at most 1, MyUnitNum is at least 2 and MyRoundNum is at least 8.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_4125 : CombatEventListener {
		public ScriptCombat_4125() {
		}

public bool Event_1(){
	if(EnemyRoundNum == 1)
	{
		ShowStory(412501);
		
		Summon(1,2,9,14607,0);
		
		Summon(1,7,8,14608,0);
		
		Summon(1,7,6,14609,0);
		return true;
	}
	return false;
}

public bool Event_2(){
	if(MyRoundNum == 2)
	{
		ShowStory(412502);
		
		Summon(0,6,12,1353,0);
		
		Summon(0,7,11,1354,0);
		return true;
	}
	return false;
}

public bool Event_3(){
	if(EnemyRoundNum == 3)
	{
		ShowStory(412503);
		
		Summon(1,1,9,14605,0);
		
		Summon(1,5,4,14606,0);
		
		Summon(1,7,5,14610,0);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(EnemyUnitNum <= 1&&MyUnitNum >= 2&&MyRoundNum >= 8)
	{
		ShowStory(412504);
		
		Retreat(1,-1);
		return true;
	}
	return false;
}

    }
}
