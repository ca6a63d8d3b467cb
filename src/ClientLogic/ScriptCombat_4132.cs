/*
 * On EnemyRoundNum 2, shows story 413201 and calls Summon six times with the same id 14614 and
 * different second and third arguments.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_4132 : CombatEventListener {
		public ScriptCombat_4132() {
		}

public bool Event_1(){
	if(EnemyRoundNum == 2)
	{
		ShowStory(413201);
		
		Summon(1,2,5,14614,0);
		
		Summon(1,1,6,14614,0);
		
		Summon(1,1,11,14614,0);
		
		Summon(1,3,11,14614,0);
		
		Summon(1,8,7,14614,0);
		
		Summon(1,7,8,14614,0);
		return true;
	}
	return false;
}

    }
}
