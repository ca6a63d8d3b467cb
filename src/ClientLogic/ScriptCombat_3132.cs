/*
 * Round 1 summons up to eight units, ids 120 to 127, plus 12099 passed 0 as the first argument,
 * skipping each one that is flagged. Event_3 to Event_10 show a dialog and flag 120 to 127 on
 * destruction. Event_2 does the same for 12099 with story 312802.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3132 : CombatEventListener {
		public ScriptCombat_3132() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		// The guard checks only 120 to 127, not 12099. If all eight are flagged, 12099 is not
		// summoned either, even when it is unflagged, and the method still returns true.
		if((!ExitFlag(120)||!ExitFlag(121)||!ExitFlag(122)||!ExitFlag(123)||!ExitFlag(124)||!ExitFlag(125)||!ExitFlag(126)||!ExitFlag(127)))
		{
			ShowDialog(313201);
			
			if(!ExitFlag(120))
			{
				
				Summon(1,7,1,120,0);
			}
			if(!ExitFlag(121))
			{
				
				Summon(1,6,2,121,0);
			}
			if(!ExitFlag(122))
			{
				
				Summon(1,5,2,122,0);
			}
			if(!ExitFlag(123))
			{
				
				Summon(1,4,3,123,0);
			}
			if(!ExitFlag(124))
			{
				
				Summon(1,3,3,124,0);
			}
			if(!ExitFlag(125))
			{
				
				Summon(1,2,4,125,0);
			}
			if(!ExitFlag(126))
			{
				
				Summon(1,1,4,126,0);
			}
			if(!ExitFlag(127))
			{
				
				Summon(1,0,5,127,0);
			}
			if(!ExitFlag(12099))
			{
				
				Summon(0,11,11,12099,0);
			}
			return true;
		}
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
	if(UnitDestory(120))
	{
		ShowDialog(313203);
		AddFlag(120);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(121))
	{
		ShowDialog(313204);
		AddFlag(121);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(122))
	{
		ShowDialog(313205);
		AddFlag(122);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(123))
	{
		ShowDialog(313206);
		AddFlag(123);
		return true;
	}
	return false;
}

public bool Event_7(){
	if(UnitDestory(124))
	{
		ShowDialog(313207);
		AddFlag(124);
		return true;
	}
	return false;
}

public bool Event_8(){
	if(UnitDestory(125))
	{
		ShowDialog(313208);
		AddFlag(125);
		return true;
	}
	return false;
}

public bool Event_9(){
	if(UnitDestory(126))
	{
		ShowDialog(313209);
		AddFlag(126);
		return true;
	}
	return false;
}

public bool Event_10(){
	if(UnitDestory(127))
	{
		ShowDialog(313210);
		AddFlag(127);
		return true;
	}
	return false;
}

    }
}
