/*
 * Event_5 calls EndGame(true) once 4305, 4309 and 4310 are all destroyed. Event_6 calls
 * EndGame(false) from EnemyRoundNum 6 when MyUnitNum is 2 or fewer and none of the three has been
 * destroyed.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_4128 : CombatEventListener {
		public ScriptCombat_4128() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowStory(412805);
		
		Summon(1,6,3,12086,0);
		
		Summon(1,8,2,12087,0);
		return true;
	}
	return false;
}

public bool Event_2(){
	if(EnemyRoundNum == 2)
	{
		ShowStory(412801);
		
		Summon(1,1,3,10305,0);
		
		Summon(1,2,4,10306,0);
		return true;
	}
	return false;
}

/// <summary>
/// Fires on the same EnemyRoundNum 2 as Event_2 and adds 10206 unless it is flagged.
/// </summary>
public bool Event_3(){
	if(EnemyRoundNum == 2)
	{
		if(!ExitFlag(10206))
		{
			
			Summon(1,3,4,10206,0);
		}
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(10206))
	{
		ShowStory(412802);
		AddFlag(10206);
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

public bool Event_6(){
	// If only one or two of the three are destroyed, neither Event_5 nor Event_6 fires.
	if(EnemyRoundNum >= 6&&MyUnitNum <= 2&&!UnitDestory(4305)&&!UnitDestory(4309)&&!UnitDestory(4310))
	{
		ShowStory(412804);
		EndGame(false);
		return true;
	}
	return false;
}

    }
}
