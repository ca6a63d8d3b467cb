/*
 * Shows story 414201 and calls EndGame(false) once EnemyRoundNum reaches 15 while 10201 is still
 * not destroyed.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic {
    public class ScriptCombat_4142 : CombatEventListener {
		public ScriptCombat_4142() {
		}

public bool Event_1(){
	if(EnemyRoundNum >= 15&&!UnitDestory(10201))
	{
		ShowStory(414201);
		EndGame(false);
		return true;
	}
	return false;
}

    }
}
