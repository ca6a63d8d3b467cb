/*
 * Round 1 shows story 312901 and summons 12099 unless it is flagged. Destruction of 12098, 128 or
 * 129 shows a story and flags that id.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_3129 : CombatEventListener {
		public ScriptCombat_3129() {
		}

public bool Event_1(){
	if(MyRoundNum == 1)
	{
		ShowStory(312901);
		if(!ExitFlag(12099))
		{
			
			Summon(0,5,8,12099,0);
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
	if(UnitDestory(128))
	{
		ShowStory(312903);
		AddFlag(128);
		return true;
	}
	return false;
}

public bool Event_4(){
	if(UnitDestory(129))
	{
		ShowStory(312904);
		AddFlag(129);
		return true;
	}
	return false;
}

/// <summary>
/// 121, 122 and 620 only show a dialog and set no flag, so nothing here records their destruction
/// for later ExitFlag checks.
/// </summary>
public bool Event_5(){
	if(UnitDestory(121))
	{
		ShowDialog(312905);
		return true;
	}
	return false;
}

public bool Event_6(){
	if(UnitDestory(122))
	{
		ShowDialog(312906);
		return true;
	}
	return false;
}

public bool Event_7(){
	if(UnitDestory(620))
	{
		ShowDialog(312907);
		return true;
	}
	return false;
}

    }
}
