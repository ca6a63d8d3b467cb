/*
 * Round 2 brings back whichever of 1221, 1222, 1306 and 1307 are not flagged. The destruction of
 * each one shows its own dialog and flags it.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3130 : CombatEventListener {
		public ScriptCombat_3130() {
		}

public bool Event_1(){
	if(MyRoundNum == 2)
	{
		// The test passes if any of the four is unflagged. When all four are flagged, neither the
		// story nor any summon runs, but the method still returns true.
		if((!ExitFlag(1221)||!ExitFlag(1222)||!ExitFlag(1306)||!ExitFlag(1307)))
		{
			ShowStory(313001);
			
			if(!ExitFlag(1221))
			{
				
				Summon(1,1,9,1221,0);
			}
			if(!ExitFlag(1222))
			{
				
				Summon(1,2,10,1222,0);
			}
			if(!ExitFlag(1306))
			{
				
				Summon(1,3,10,1306,0);
			}
			if(!ExitFlag(1307))
			{
				
				Summon(1,4,11,1307,0);
			}
			return true;
		}
		return true;
	}
	return false;
}

public bool Event_3(){
	if(UnitDestory(1221))
	{
		ShowDialog(313003);
		AddFlag(1221);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(1222))
	{
		ShowDialog(313004);
		AddFlag(1222);
		return true;
	}
	return false;
}

public bool Event_5(){
	if(UnitDestory(1306))
	{
		ShowDialog(313005);
		AddFlag(1306);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(1307))
	{
		ShowDialog(313006);
		AddFlag(1307);
		return true;
	}
	return false;
}

    }
}
