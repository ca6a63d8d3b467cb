/*
 * Round 1 summons up to four units passed 0 as Summon's first argument, and round 3 summons a wave
 * of up to eight. Destruction handlers flag units so that ExitFlag-guarded summons skip them. From
 * round 6, once EnemyUnitNum is 4 or fewer, Event_9 shows a story and calls Retreat(1, -1).
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3126 : CombatEventListener {
		public ScriptCombat_3126() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowStory(312601);
		if(!ExitFlag(12095))
		{
			
			Summon(0,7,11,12095,0);
		}
		if(!ExitFlag(12096))
		{
			
			Summon(0,9,9,12096,0);
		}
		if(!ExitFlag(12097))
		{
			
			Summon(0,11,8,12097,0);
		}
		if(!ExitFlag(12099))
		{
			
			Summon(0,9,11,12099,0);
		}
		return true;
	}
	return false;
}

/// <summary>
/// Only 10680, 681 and 682 are flag-guarded here. The last five summons always run when round 3
/// fires.
/// </summary>
public bool Event_2(){
	if(MyRoundNum == 3)
	{
		ShowStory(312605);
		if(!ExitFlag(10680))
		{
			
			Summon(1,11,4,10680,0);
		}
		if(!ExitFlag(681))
		{
			
			Summon(1,11,3,681,0);
		}
		if(!ExitFlag(682))
		{
			
			Summon(1,11,2,682,0);
		}
		
		Summon(1,11,1,1294,0);
		
		Summon(1,9,5,690,0);
		
		Summon(1,9,4,691,0);
		
		Summon(1,9,3,2607,0);
		
		Summon(1,9,2,2608,0);
		return true;
	}
	return false;
}

public bool Event_3(){
	if(UnitDestory(12095))
	{
		ShowStory(312602);
		AddFlag(12095);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(12096))
	{
		ShowStory(312603);
		AddFlag(12096);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(12097))
	{
		ShowStory(312604);
		AddFlag(12097);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(10680))
	{
		ShowDialog(312606);
		AddFlag(10680);
		return true;
	}
	return false;
}

/// <summary>
/// 681 and 682 are flagged with no story or dialog.
/// </summary>
public bool Event_7(){
	if(UnitDestory(681))
	{
		AddFlag(681);
		return true;
	}
	return false;
}

public bool Event_8(){
	if(UnitDestory(682))
	{
		AddFlag(682);
		return true;
	}
	return false;
}

public bool Event_9(){
	// Both conditions must hold, so round 7 with 5 enemy units does not fire.
	if(EnemyUnitNum <= 4&&MyRoundNum >= 6)
	{
		ShowStory(312608);
		
		Retreat(1,-1);
		return true;
	}
	return false;
}

    }
}
