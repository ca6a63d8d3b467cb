/*
 * Round 1 and EnemyRoundNum 2 each summon a small group, and 10205 is summoned only when
 * unflagged. The destruction of 10205 flags it. Event_5 calls EndGame(true) only once all three of
 * 4305, 4309 and 4310 are destroyed.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_4127 : CombatEventListener {
		public ScriptCombat_4127() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowStory(412704);
		
		Summon(1,1,5,12086,0);
		
		Summon(1,3,4,12087,0);
		return true;
	}
	return false;
}

public bool Event_2(){
	if(EnemyRoundNum == 2)
	{
		ShowStory(412701);
		
		Summon(1,1,7,10704,0);
		
		Summon(1,2,7,10706,0);
		if(!ExitFlag(10205))
		{
			
			Summon(1,3,6,10205,0);
		}
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(10205))
	{
		ShowStory(412702);
		AddFlag(10205);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(4305)&&UnitDestory(4309)&&UnitDestory(4310))
	{
		ShowStory(412703);
		
		EndGame(true);
		return true;
	}
	return false;
}

    }
}
