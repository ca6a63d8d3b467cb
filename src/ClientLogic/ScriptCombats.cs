/*
 * More battle scripts of the same shape. Each CombatEventListener subclass has Event_N methods
 * that test a round counter, a unit count or a destroyed unit. When the condition holds, they call
 * inherited actions such as ShowStory, Summon, MoveTo, AdjustHitRate, AdjustDodge, AdjustLevel and
 * ChangeLevel, and they return true only when the condition matched. Eleven of the thirteen
 * classes show a story on MyRoundNum 1, and several add summons on later rounds.
 */
using DG.Tweening;
using SimpleJSON;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// Both events match on MyRoundNum 2, so both conditions hold in the same round. Event_1
    /// summons 1201 and 1202 with first argument 0, and Event_2 calls MoveTo for 10197 and 10198
    /// with first argument 1.
    /// </summary>
    public class ScriptCombat_1001 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 2)
            {
                Summon(0, 4, 10, 1201, 0);
                Summon(0, 7, 8, 1202, 0);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                MoveTo(1, 10197, 5, 6);
                MoveTo(1, 10198, 6, 6);
                return true;
            }
            return false;
        }
    }
    
    public class ScriptCombat_1011 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                // Event_2 repeats this for round 2 with the next story id.
                ShowStory(101101);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(101102);
                return true;
            }
            return false;
        }
    }

    
    public class ScriptCombat_1012 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101201);
                return true;
            }

            return false;

        }
    }

    
    public class ScriptCombat_1013 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101301);
                return true;
            }

            return false;
        }
    }
    
    public class ScriptCombat_1014 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101401);
                return true;
            }
            return false;
        }
    }
    
    public class ScriptCombat_1015 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101501);
                return true;
            }
            return false;
        }
    }
    
    public class ScriptCombat_1016 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101601);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // The story and three summons, all with first argument 0, come on round 3; round 2 has
            // no event in this class.
            if (MyRoundNum == 3)
            {
                ShowStory(101602);
                Summon(0, 13, 10, 11385, 0);
                Summon(0, 14, 9, 11388, 0);
                Summon(0, 14, 10, 11386, 0);
                return true;
            }
            return false;
        }
    }
    
    public class ScriptCombat_19141208 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                // The first story id equals the number in the class name, as in
                // ScriptCombat_18940917, 18940725, 19150124 and 19160531, and later events use
                // larger ids.
                ShowStory(19141208);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(19141209);
                Summon(1,3,1,10701,0);
                Summon(1,2,2,10703,0);
                return true;
            }
            return false;
        }
    }
    
    public class ScriptCombat_18940917 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(18940917);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(18940918);
                Summon(0,12,9,1601,0);
                Summon(0,12,10,2602,0);
                Summon(0,13,9,12699,0);
                return true;
            }
            return false;
        }
    }
    
    public class ScriptCombat_18940725 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(18940725);
                return true;
            }
            return false;
        }
    }
    
    public class ScriptCombat_19150124 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(19150124);
                return true;
            }

            return false;
        }
    }
    
    public class ScriptCombat_19160531 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(19160531);
                return true;
            }

            return false;
        }

        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(19160601);
                // These summons pass 120 as the last argument, and Event_4's pass 60, where the
                // rest of this file passes 0.
                Summon(1, 8,4,226,120);
                Summon(1, 9,3,225,120);
                Summon(1, 10,3,227,120);
                Summon(1,  11,2,228,120);
                Summon(1, 12,2,221,120);
                Summon(1, 13,1,222,120);
                Summon(1, 14,1,223,120);
                Summon(1,  15,0,224,120);

                return true;
            }

            return false;
        }
        
        public bool Event_3()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(19160602);
               Summon(1,6,3,229,120);
                Summon(1, 7,2,230,120);
                Summon(1, 8,2,231,120);
                Summon(1, 9,1,232,120);
                Summon(1, 6,2,234,120);
                Summon(1, 7,2,235,120);
                Summon(1, 8,1,236,120);
                Summon(1,  9,1,237,120);
                return true;
            }

            return false;
        }
        
        public bool Event_4()
        {
            if (MyRoundNum == 5)
            {
                ShowStory(19160603);
                // Round 5 switches to first argument 0 for thirteen summons, after rounds 2 and 4
                // used 1.
                Summon(0, 2,10,309,60);
                Summon(0, 3,10,324,60);
                Summon(0, 4,11,311,60);
                Summon(0, 5,11,314,60);
                Summon(0, 6,12,305,60);
                Summon(0, 7,12,306,60);
                Summon(0, 8,13,308,60);
                Summon(0, 9,13,321,60);
                Summon(0,  3,8,11331,60);
                Summon(0,  5,9,11332,60);
                Summon(0,  7,10,11333,60);
                Summon(0,  9,11,11334,60);
                Summon(0,  11,12,11335,60);
                return true;
            }

            return false;
        }
        
        public bool Event_5()
        {
            // Unlike the other events in this class, this keys on EnemyRoundNum. It passes +200 to
            // AdjustHitRate and -100 to AdjustDodge for both first-argument values, with -1 as the
            // last argument.
            if (EnemyRoundNum == 5)
            {
                ShowStory(19160604);
                AdjustHitRate(0, 200,-1);
                AdjustDodge(0, -100,-1);
                AdjustHitRate(1, 200,-1);
                AdjustDodge(1, -100,-1);
               
                return true;
            }

            return false;
        }
    }
    
    public class ScriptCombat_1000 : CombatEventListener
    {
        public bool Event_1()
        {
            // True once MyRoundNum passes 2 or as soon as 101 is destroyed; either way it summons
            // 101 with first argument 1 and calls AdjustLevel(1, 1, -1). MyRoundNum > 2 stays true
            // on every later round, so the condition keeps holding from round 3 on.
            if (MyRoundNum>2|| UnitDestory(101))
            {
                ShowStory(1109);
                Summon(1,1, 0, 101, 0);
                AdjustLevel(1,1,-1);
                return true;
            }
            return false;
        }
        
        public bool Event_2()
        {
            // Requires MyUnitNum to be exactly 3 and EnemyRoundNum to be 8 or more; then
            // ChangeLevel is called with 1, -1, -1.
            if (MyUnitNum == 3  &&EnemyRoundNum>=8 )
            {
                ChangeLevel(1,-1,-1);
                return true;
            }
            return false;
        }
    }
}
