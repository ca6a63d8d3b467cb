/*
 * Round 1 places 12098 and 12099 with first argument 0 and a large wave with first argument 1. Of
 * that wave, only 1250 to 1254 and 10680, 681 and 682 are flag-guarded. Destruction handlers flag
 * 12099, 10680, 681, 682 and 1250 to 1254, so later guarded summons skip them. Losing 12098 shows
 * story 314102 and calls EndGame(false).
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3141 : CombatEventListener {
		public ScriptCombat_3141() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowStory(314101);
		// 12098 has no flag check, so it is summoned every time round 1 fires, unlike 12099 just
		// after it.
		Summon(0,6,12,12098,0);
		if(!ExitFlag(12099))
		{
			
			Summon(0,10,9,12099,0);
		}
		if(!ExitFlag(1250))
		{
			
			Summon(1,5,6,1250,0);
		}
		if(!ExitFlag(1251))
		{
			
			Summon(1,5,5,1251,0);
		}
		if(!ExitFlag(1252))
		{
			
			Summon(1,5,4,1252,0);
		}
		if(!ExitFlag(1253))
		{
			
			Summon(1,5,3,1253,0);
		}
		if(!ExitFlag(1254))
		{
			
			Summon(1,5,2,1254,0);
		}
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
		
		// These eight summons are unguarded and run on every round-1 firing, whatever flags are
		// set.
		Summon(1,9,4,1233,0);
		
		Summon(1,9,3,1234,0);
		
		Summon(1,9,2,1131,0);
		
		Summon(1,7,5,1230,0);
		
		Summon(1,7,4,1231,0);
		
		Summon(1,7,3,1232,0);
		
		Summon(1,7,2,11694,0);
		
		Summon(1,7,1,11695,0);
		return true;
	}
	return false;
}

public bool Event_2(){
	if(UnitDestory(12099))
	{
		ShowStory(312802);
		AddFlag(12099);
		return true;
	}
	return false;
}

public bool Event_3(){
	if(UnitDestory(10680))
	{
		ShowDialog(312606);
		AddFlag(10680);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(681))
	{
		AddFlag(681);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(682))
	{
		AddFlag(682);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(1250))
	{
		AddFlag(1250);
		return true;
	}
	return false;
}

public bool Event_7(){
	if(UnitDestory(1251))
	{
		AddFlag(1251);
		return true;
	}
	return false;
}

public bool Event_8(){
	if(UnitDestory(1252))
	{
		AddFlag(1252);
		return true;
	}
	return false;
}

public bool Event_9(){
	if(UnitDestory(1253))
	{
		AddFlag(1253);
		return true;
	}
	return false;
}

public bool Event_10(){
	if(UnitDestory(1254))
	{
		AddFlag(1254);
		return true;
	}
	return false;
}

public bool Event_11(){
	if(UnitDestory(12098))
	{
		ShowStory(314102);
		EndGame(false);
		return true;
	}
	return false;
}

    }
}
