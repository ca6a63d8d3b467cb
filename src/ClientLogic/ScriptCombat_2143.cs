/*
 * Scripts one battle as a set of Event_ methods. Each tests a round number, the enemy unit count
 * or a unit's destruction, runs story, summon or flag calls when it matches, and returns true only
 * then. Waves come on round 2, on round 3, and from round 4 once EnemyUnitNum is 6 or fewer, while
 * round 1 adds a group passed 0 as Summon's first argument. The ids guarded by ExitFlag are the
 * same ids the destruction handlers pass to AddFlag, so any guarded summon checked after such a
 * handler has run skips that unit.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_2143 : CombatEventListener {
		public ScriptCombat_2143() {
		}

/// <summary>
/// Round 2 wave. Each of the ten Summon calls is skipped when its id is already flagged, so fewer
/// than ten units can arrive, yet the method still shows story 214301 and returns true.
/// </summary>
public bool Event_1(){
	if(MyRoundNum == 2)
	{
		ShowStory(214301);
		if(!ExitFlag(1304))
		{
			
			Summon(1,8,5,1304,150);
		}
		if(!ExitFlag(1208))
		{
			
			Summon(1,7,4,1208,150);
		}
		if(!ExitFlag(1209))
		{
			
			Summon(1,6,4,1209,150);
		}
		if(!ExitFlag(1210))
		{
			
			Summon(1,5,3,1210,150);
		}
		if(!ExitFlag(1217))
		{
			
			Summon(1,9,4,1217,150);
		}
		if(!ExitFlag(1218))
		{
			
			Summon(1,8,4,1218,150);
		}
		if(!ExitFlag(1219))
		{
			
			Summon(1,7,3,1219,150);
		}
		if(!ExitFlag(1220))
		{
			
			Summon(1,6,3,1220,150);
		}
		if(!ExitFlag(1221))
		{
			
			Summon(1,5,2,1221,150);
		}
		if(!ExitFlag(1222))
		{
			
			Summon(1,4,2,1222,150);
		}
		return true;
	}
	return false;
}

/// <summary>
/// Round 3 wave has no flag checks, so all six ids are summoned whenever this fires.
/// </summary>
public bool Event_2(){
	if(MyRoundNum == 3)
	{
		ShowStory(214302);
		
		Summon(1,9,3,109,240);
		
		Summon(1,8,3,1212,240);
		
		Summon(1,7,2,1213,240);
		
		Summon(1,6,2,1214,240);
		
		Summon(1,5,1,1215,240);
		
		Summon(1,4,1,1216,240);
		
		return true;
	}
	return false;
}

/// <summary>
/// Both parts must hold. Round 5 with 6 enemy units matches, but round 3 with 2 enemy units does
/// not.
/// </summary>
public bool Event_3(){
	if(MyRoundNum >= 4&&EnemyUnitNum <= 6)
	{
		ShowStory(214303);
		// 1305 is summoned with no flag check, unlike the eight guarded ids that follow, which all
		// pass 11 as the second argument.
		Summon(1,9,10,1305,0);
		if(!ExitFlag(608))
		{
			
			Summon(1,11,10,608,180);
		}
		if(!ExitFlag(609))
		{
			
			Summon(1,11,9,609,180);
		}
		if(!ExitFlag(610))
		{
			
			Summon(1,11,8,610,180);
		}
		if(!ExitFlag(611))
		{
			
			Summon(1,11,7,611,180);
		}
		if(!ExitFlag(612))
		{
			
			Summon(1,11,6,612,180);
		}
		if(!ExitFlag(613))
		{
			
			Summon(1,11,5,613,180);
		}
		if(!ExitFlag(111))
		{
			
			Summon(1,11,4,111,180);
		}
		if(!ExitFlag(112))
		{
			
			Summon(1,11,3,112,180);
		}
		return true;
	}
	return false;
}

/// <summary>
/// Round 1 only, and only while none of 12091, 12092 and 12093 is flagged. If any of them is
/// flagged, none of the seven summons runs and the method returns false.
/// </summary>
public bool Event_4(){
	if(MyRoundNum == 1 && !ExitFlag(12091)&&!ExitFlag(12092)&&!ExitFlag(12093))
	{
		
		if(!ExitFlag(12094))
		{
			
			Summon(0,6,9,12094,0);
		}
		if(!ExitFlag(1630))
		{
			
			Summon(0,10,11,1630,0);
		}
		if(!ExitFlag(1631))
		{
			
			Summon(0,11,10,1631,0);
		}
		if(!ExitFlag(1632))
		{
			
			Summon(0,9,10,1632,0);
		}
		if(!ExitFlag(1633))
		{
			
			Summon(0,10,12,1633,0);
		}
		if(!ExitFlag(1634))
		{
			
			Summon(0,10,10,1634,0);
		}
		if(!ExitFlag(1635))
		{
			
			Summon(0,11,11,1635,0);
		}
		return true;
	}
	return false;
}

/// <summary>
/// Each destruction handler pairs its story with AddFlag on the same id, which is the value the
/// ExitFlag guards above test.
/// </summary>
public bool Event_5(){
	if(UnitDestory(12094))
	{
		ShowStory(214306);
		AddFlag(12094);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(111))
	{
		ShowStory(214304);
		AddFlag(111);
		return true;
	}
	return false;
}

public bool Event_7(){
	if(UnitDestory(112))
	{
		ShowStory(214305);
		AddFlag(112);
		return true;
	}
	return false;
}

/// <summary>
/// The handlers for 608 to 613 show story ids from the 2130xx range rather than 2143xx.
/// </summary>
public bool Event_11(){
	if(UnitDestory(608))
	{
		ShowStory(213004);
		AddFlag(608);
		return true;
	}
	return false;
}

public bool Event_12(){
	if(UnitDestory(609))
	{
		ShowStory(213005);
		AddFlag(609);
		return true;
	}
	return false;
}

public bool Event_13(){
	if(UnitDestory(610))
	{
		ShowStory(213006);
		AddFlag(610);
		return true;
	}
	return false;
}

public bool Event_14(){
	if(UnitDestory(611))
	{
		ShowStory(213007);
		AddFlag(611);
		return true;
	}
	return false;
}

public bool Event_15(){
	if(UnitDestory(612))
	{
		ShowStory(213008);
		AddFlag(612);
		return true;
	}
	return false;
}

public bool Event_16(){
	if(UnitDestory(613))
	{
		ShowStory(213009);
		AddFlag(613);
		return true;
	}
	return false;
}

    }
}
