/*
 * Round 1 places six units, ids 4494 to 4499, passed 0 as Summon's first argument, and losing any
 * one of them ends the game through EndGame(false) in Event_4. Round 3 summons 11306, 11307, 10614
 * and 10615 in one of four layouts, skipping any that is flagged. Event_5 to Event_8 flag each of
 * these four when it is destroyed.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3131 : CombatEventListener {
		public ScriptCombat_3131() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowStory(313101);
		Summon(0,4,9,4499,0);
		Summon(0,4,11,4498,0);
		Summon(0,4,13,4497,0);
		Summon(0,8,8,4496,0);
		Summon(0,8,10,4495,0);
		Summon(0,8,12,4494,0);
		return true;
	}
	return false;
}

public bool Event_2(){
	if(MyRoundNum == 3)
	{
		ShowStory(313102);
		// The three RandomEvent(25) checks are tried in turn, and the first that returns true uses
		// its layout and returns. When all three fail, the fixed layout after them is used, so
		// exactly one layout runs each time round 3 fires.
		if(RandomEvent(25))
		{
			
			if(!ExitFlag(11306))
			{
				
				Summon(1,2,13,11306,0);
			}
			if(!ExitFlag(10614))
			{
				
				Summon(1,3,11,10614,0);
			}
			if(!ExitFlag(11307))
			{
				
				Summon(1,11,9,11307,0);
			}
			if(!ExitFlag(10615))
			{
				
				Summon(1,9,11,10615,0);
			}
			return true;
		}
		if(RandomEvent(25))
		{
			
			if(!ExitFlag(10614))
			{
				
				Summon(1,9,8,10614,0);
			}
			if(!ExitFlag(11306))
			{
				
				Summon(1,11,6,11306,0);
			}
			if(!ExitFlag(10615))
			{
				
				Summon(1,10,11,10615,0);
			}
			if(!ExitFlag(11307))
			{
				
				Summon(1,8,13,11307,0);
			}
			return true;
		}
		if(RandomEvent(25))
		{
			
			if(!ExitFlag(11306))
			{
				
				Summon(1,10,8,11306,0);
			}
			if(!ExitFlag(11307))
			{
				
				Summon(1,5,13,11307,0);
			}
			if(!ExitFlag(10614))
			{
				
				Summon(1,8,10,10614,0);
			}
			if(!ExitFlag(10615))
			{
				
				Summon(1,7,11,10615,0);
			}
			return true;
		}
		if(!ExitFlag(11306))
		{
			
			Summon(1,1,5,11306,0);
		}
		if(!ExitFlag(11307))
		{
			
			Summon(1,11,13,11307,0);
		}
		if(!ExitFlag(10614))
		{
			
			Summon(1,3,4,10614,0);
		}
		if(!ExitFlag(10615))
		{
			
			Summon(1,12,11,10615,0);
		}
		return true;
	}
	return false;
}

public bool Event_4(){
	// Any single one of the six being destroyed is enough. The || chain stops at the first id for
	// which UnitDestory returns true.
	if(UnitDestory(4499)||UnitDestory(4498)||UnitDestory(4497)||UnitDestory(4496)||UnitDestory(4495)||UnitDestory(4494))
	{
		ShowStory(313104);
		EndGame(false);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(11306))
	{
		AddFlag(11306);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(11307))
	{
		AddFlag(11307);
		return true;
	}
	return false;
}

public bool Event_7(){
	if(UnitDestory(10614))
	{
		AddFlag(10614);
		return true;
	}
	return false;
}

public bool Event_8(){
	if(UnitDestory(10615))
	{
		AddFlag(10615);
		return true;
	}
	return false;
}

    }
}
