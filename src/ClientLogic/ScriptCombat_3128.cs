/*
 * Round 1 shows story 312801 and summons 12099 unless it is flagged. Event_2 watches 12098, and
 * Event_3 to Event_7 watch 171, 172, 174, 178 and 1115. Each of these handlers shows its own story
 * or dialog and flags the id it watched.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3128 : CombatEventListener {
		public ScriptCombat_3128() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowStory(312801);
		if(!ExitFlag(12099))
		{
			
			Summon(0,2,11,12099,0);
		}
		return true;
	}
	return false;
}

public bool Event_2(){
	if(UnitDestory(12098))
	{
		ShowStory(312802);
		AddFlag(12098);
		return true;
	}
	return false;
}

public bool Event_3(){
	if(UnitDestory(171))
	{
		ShowDialog(312803);
		AddFlag(171);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(172))
	{
		ShowDialog(312804);
		AddFlag(172);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(174))
	{
		ShowDialog(312805);
		AddFlag(174);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(178))
	{
		ShowDialog(312806);
		AddFlag(178);
		return true;
	}
	return false;
}

public bool Event_7(){
	if(UnitDestory(1115))
	{
		ShowDialog(312807);
		AddFlag(1115);
		return true;
	}
	return false;
}

    }
}
