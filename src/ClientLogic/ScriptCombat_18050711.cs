/*
 * Per-battle event scripts: each class extends CombatEventListener with numbered Event_N methods.
 * Each method tests a condition (a round counter, a destroyed unit or stored flags), and when it
 * holds it shows a story entry and calls inherited actions such as Summon, AdjustHitRate,
 * AdjustDodge, AddFlag, Retreat or EndGame. Each method returns true only on the branch where its
 * condition matched, and the numbering has gaps. The classes share state through flag ids.
 * ScriptCombat_4157 and ScriptCombat_4129 record ids with AddFlag, and ScriptCombat_4158 and
 * ScriptCombat_4129 test ids with ExitFlag to decide which units to summon.
 */
using DG.Tweening;
using SimpleJSON;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// Battle script in which enemy rounds 1 and 2 each summon four units, and the destruction of
    /// each of 10707–10710 adjusts the other three.
    /// </summary>
    public class ScriptCombat_4144 : CombatEventListener
    {
        public bool Event_1()
        {
            // Compares with ==, so this branch matches only during enemy round 1; Event_2 takes
            // round 2.
            if (EnemyRoundNum == 1)
            {
                ShowStory(414401);
                Summon(1, 2, 5, 12206, 0);
                Summon(1, 1, 5, 12207, 0);
                Summon(1, 8, 9, 12208, 0);
                Summon(1, 9, 9, 12201, 0);
                return true;
            }
            return false;
        }
        
        
        public bool Event_2()
        {
            if (EnemyRoundNum == 2)
            {
                ShowStory(414402);
                Summon(1,1, 12, 11338, 0);
                Summon(1,2, 13, 11341, 0);
                Summon(1,8, 13, 11344, 0);
                Summon(1,9, 12, 11345, 0);
                return true;
            }
            return false;
        }
        
        public bool Event_3()
        {
            // Events 3 to 6 form a set over 10707–10710. Destroying 10707 or 10709 passes 50 to
            // AdjustHitRate for the other three. Destroying 10708 or 10710 passes 50 to
            // AdjustDodge for the other three.
            if (UnitDestory(10707))
            {
                ShowStory(414403);
                AdjustHitRate(1,50,10708);
                AdjustHitRate(1,50,10709);
                AdjustHitRate(1,50,10710);
                return true;
            }
            return false;
        }
        
        public bool Event_4()
        {
            if (UnitDestory(10708))
            {
                ShowStory(414404);
                AdjustDodge(1,50,10707);
                AdjustDodge(1,50,10709);
                AdjustDodge(1,50,10710);
                return true;
            }
            return false;
        }
        
        public bool Event_5()
        {
            if (UnitDestory(10709))
            {
                ShowStory(414405);
                AdjustHitRate(1,50,10707);
                AdjustHitRate(1,50,10708);
                AdjustHitRate(1,50,10710);
                return true;
            }
            return false;
        }
        
        public bool Event_6()
        {
            if (UnitDestory(10710))
            {
                ShowStory(414406);
                AdjustDodge(1,50,10707);
                AdjustDodge(1,50,10708);
                AdjustDodge(1,50,10709);
                return true;
            }
            return false;
        }
    }
    
    
    /// <summary>
    /// Battle script around the same ids 10707–10710: each one's destruction summons a group and
    /// records that id with AddFlag. The ids summoned by Event_2 and Event_3 (10316–10319 and
    /// 10701–10703) record their own flags when destroyed in Event_11 to Event_17.
    /// ScriptCombat_4158.Event_1 tests these flags before summoning the same ids.
    /// </summary>
    public class ScriptCombat_4157 : CombatEventListener
    {
        public bool Event_1()
        {
            if (UnitDestory(10708))
            {
                ShowStory(415701);
                Summon(1, 2, 4, 12213, 0);
                Summon(1, 3, 4, 12214, 0);
                Summon(1, 4, 5, 12215, 0);
                Summon(1, 5, 5, 12216, 0);
                Summon(1, 6, 6, 12217, 0);
                // AddFlag runs after the summons; the flag id is the destroyed unit's id, not any
                // summoned one.
                AddFlag(10708);

                return true;
            }
            return false;
        }
        
        public bool Event_2()
        {
            if (UnitDestory(10707))
            {
                ShowStory(415702);
                Summon(1, 2, 3, 10317, 0);
                Summon(1, 3, 3, 10318, 0);
                Summon(1, 4, 4, 10319, 0);
                Summon(1, 5, 4, 10316, 0);
                AddFlag(10707);
                return true;
            }
            return false;
        }
        
        public bool Event_3()
        {
            if (UnitDestory(10709))
            {
                ShowStory(415703);
                Summon(1, 4, 3, 10701, 0);
                Summon(1, 5, 2, 10702, 0);
                Summon(1, 6, 2, 10703, 0);
                AddFlag(10709);
                return true;
            }
            return false;
        }
        
        public bool Event_4()
        {
            if (UnitDestory(10710))
            {
                ShowStory(415704);
                Summon(1,2,6,11332,0);
                Summon(1,3,6,11331,0);
                Summon(1,4,7,11343,0);
                Summon(1,5,7,11334,0);
                Summon(1,6,8,11335,0);
                AddFlag(10710);
                return true;
            }
            return false;
        }
        
        public bool Event_5()
        {
            // Matches when 10710 is the only one of the four not destroyed, and then passes 100 to
            // AdjustHitRate for 10710 alone. Event_1 to Event_3 each test a single destruction, so
            // their conditions are also true in this state.
            if (UnitDestory(10707) && UnitDestory(10708) && UnitDestory(10709) && !UnitDestory(10710))
            {
                ShowStory(415705);
                AdjustHitRate(1,100,10710);
                return true;
            }

            return false;
        }
        
        public bool Event_6()
        {
            // Mirror case: 10707 is the only one left, and it gets 100 passed to AdjustDodge. This
            // and Event_5 cannot both be true, since Event_5 needs 10707 destroyed and this one
            // needs it present.
            if (!UnitDestory(10707) && UnitDestory(10708) && UnitDestory(10709) && UnitDestory(10710))
            {
                ShowStory(415706);
                AdjustDodge(1,100,10707);
                return true;
            }

            return false;
        }
        
        public bool Event_9()
        {
            // Unlike the == tests elsewhere, >= keeps this condition true for round 8 and every
            // round after it; when it holds, Retreat is called with 1 and -1.
            if (MyRoundNum >= 8)
            {
                ShowStory(415707);
                Retreat(1, -1);
                return true;
            }

            return false;
        }

        public bool Event_11()
        {
            // Event_11 to Event_17 each pair one summoned id with a flag of the same id, so
            // ExitFlag checks elsewhere can tell which of them were destroyed here.
            if (UnitDestory(10316))
            {
                ShowStory(415711);
                AddFlag(10316);
                return true;
            }
            return false;
        }
        
        public bool Event_12()
        {
            if (UnitDestory(10317))
            {
                ShowStory(415712);
                AddFlag(10317);
                return true;
            }
            return false;
        }
        
        public bool Event_13()
        {
            if (UnitDestory(10318))
            {
                ShowStory(415713);
                AddFlag(10318);
                return true;
            }
            return false;
        }
        
        public bool Event_14()
        {
            if (UnitDestory(10319))
            {
                ShowStory(415714);
                AddFlag(10319);
                return true;
            }
            return false;
        }
        
        public bool Event_15()
        {
            if (UnitDestory(10701))
            {
                ShowStory(415715);
                AddFlag(10701);
                return true;
            }
            return false;
        }
        
        public bool Event_16()
        {
            if (UnitDestory(10702))
            {
                ShowStory(415716);
                AddFlag(10702);
                return true;
            }
            return false;
        }
        
        public bool Event_17()
        {
            if (UnitDestory(10703))
            {
                ShowStory(415717);
                AddFlag(10703);
                return true;
            }
            return false;
        }
    }
    
    /// <summary>
    /// Battle script whose setup depends on flags recorded by the classes above.
    /// </summary>
    public class ScriptCombat_4158 : CombatEventListener
    {
        public bool Event_1()
        {
            // Round 1 shows a story and summons up to fourteen units, each guarded by ExitFlag on
            // its own id, so an id whose flag is set is left out; with no flags set all fourteen
            // appear. The method still returns true at round 1 when every flag is set and nothing
            // is summoned.
            if (MyRoundNum == 1)
            {
                ShowStory(415801);
                if (!ExitFlag(10707))
                {
                    Summon(1, 11, 7, 10707, 0);
                }
                if (!ExitFlag(10708))
                {
                    Summon(1, 10, 7, 10708, 0);
                }
                if (!ExitFlag(10709))
                {
                    Summon(1, 9, 6, 10709, 0);
                }
                if (!ExitFlag(10710))
                {
                    Summon(1, 8, 6, 10710, 0);
                }
                
                if (!ExitFlag(10701))
                {
                    Summon(1, 7, 5, 10701, 0);
                }
                if (!ExitFlag(10702))
                {
                    Summon(1, 6, 5, 10702, 0);
                }
                if (!ExitFlag(10703))
                {
                    Summon(1, 5, 4, 10703, 0);
                }
                if (!ExitFlag(10316))
                {
                    Summon(1, 4, 5, 10316, 0);
                }
                
                if (!ExitFlag(10317))
                {
                    Summon(1, 3, 5, 10317, 0);
                }
                if (!ExitFlag(10318))
                {
                    Summon(1, 2, 6, 10318, 0);
                }
                if (!ExitFlag(10319))
                {
                    Summon(1, 1, 6, 10319, 0);
                }
                if (!ExitFlag(10315))
                {
                    Summon(1, 0, 7, 10315, 0);
                }
                if (!ExitFlag(10206))
                {
                    Summon(1, 8, 2, 10206, 0);
                }
                if (!ExitFlag(10314))
                {
                    Summon(1, 11, 3, 10314, 0);
                }
                return true;
            }
            return false;
        }
        
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(415802);
                // Round 2 summons six units unconditionally, with 0 as the first argument where
                // every other Summon call in this class uses 1.
                Summon(0, 6, 12, 229, 0);
                Summon(0, 5, 12, 231, 0);
                Summon(0, 4, 13, 232, 0);
                Summon(0, 10, 12, 234, 0);       
                Summon(0, 9, 12, 236, 0);
                Summon(0, 8, 13, 237, 0);
                return true;
            }
            return false;
        }
        
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(415803);
                // The first four summons are unconditional. Each of the next four is gated by a
                // flag whose id is the summoned id plus 10000; for example, ExitFlag(10313) guards
                // the summon of 313. Event_4 uses the same pattern for 202, 204 and 205.
                Summon(1, 15, 10, 305, 0);
                Summon(1, 15, 9, 306, 0);
                Summon(1, 15, 6, 301, 0);
                Summon(1, 15, 3, 304, 0);
                if (!ExitFlag(10313))
                {
                    Summon(1, 15, 7, 313, 0);
                }
                if (!ExitFlag(10302))
                {
                    Summon(1, 15, 5, 302, 0);
                }
                if (!ExitFlag(10303))
                {
                    Summon(1, 15, 4, 303, 0);
                }
                if (!ExitFlag(10308))
                {
                    Summon(1, 15, 8, 308, 0);
                }
                return true;
            }
            return false;
        }
        
        public bool Event_4()
        {
            // Matches round 5, not 4; this class has events only for rounds 1, 2, 3, 5 and 7.
            if (MyRoundNum == 5)
            {
                ShowStory(415804);
                if (!ExitFlag(10202))
                {
                    Summon(1, 16, 10, 202, 0);
                }
                if (!ExitFlag(10204))
                {
                    Summon(1, 16, 9, 204, 0);
                }
                if (!ExitFlag(10205))
                {
                    Summon(1, 16, 8, 205, 0);
                }
                
                Summon(1, 16, 7, 210, 0);
                Summon(1, 16, 6, 310, 0);
                Summon(1, 16, 5, 321, 0);
                Summon(1, 16, 4, 203, 0);
                Summon(1, 16, 3, 211, 0);
               
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if (MyRoundNum == 7)
            {
                ShowStory(415805);
                // Applies the same pair to both first-argument values 0 and 1 with -1 as the last
                // argument: +100 to AdjustHitRate and -100 to AdjustDodge.
                AdjustHitRate(0, 100, -1);
                AdjustDodge(0, -100, -1);
                AdjustHitRate(1, 100, -1);
                AdjustDodge(1, -100, -1);
                return true;
            }
            return false;
        }
    }
    
    
    /// <summary>
    /// Battle script mixing round triggers with flag bookkeeping for 10204–10206 and 10302–10314.
    /// </summary>
    public class ScriptCombat_4129 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(412906);
                return true;
            }

            return false;
        }
        
        public bool Event_2()
        {
            // Matches in enemy round 1 when UnitDestory is false for at least one of 12209 and
            // 12210; only with both destroyed does it return false.
            if (EnemyRoundNum == 1 && (!UnitDestory(12209) ||!UnitDestory(12210)))
            {
                ShowStory(412901);
                Summon(1,2, 6, 11331, 0);
                Summon(1,1, 5, 11341, 0);
                Summon(1,8, 2, 11338, 0);
                Summon(1,8, 1, 11337, 0);
                return true;
            }

            return false;
        }
        
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                // Only ids whose flag is not yet set are summoned, so this brings in one, two or
                // all three of 10204–10206. Those are the flags Event_6 to Event_8 add when the
                // units are destroyed.
                if (!ExitFlag(10204) || !ExitFlag(10205)||!ExitFlag(10206))
                {
                    ShowStory(412903);
                    if (!ExitFlag(10204))
                    {
                        Summon(1, 5, 11, 10204, 0);
                    }
                    if (!ExitFlag(10205))
                    {
                        Summon(1, 4, 12, 10205, 0);
                    }
                    if (!ExitFlag(10206))
                    {
                        Summon(1, 3, 12, 10206, 0);
                    }
                    return true;
                }
                // Round 3 returns true even when all three flags are set and nothing was shown or
                // summoned.
                return true;
            }
            return false;
        }
        
        public bool Event_4()
        {
            // Needs round 5 with 4306 not destroyed; once 4306 is destroyed this is false and
            // Event_5 matches instead.
            if (MyRoundNum == 5 && !UnitDestory(4306) )
            {
                ShowStory(412904);
                Summon(1,4, 6, 10302, 0);
                Summon(1,3, 6, 10303, 0);
                Summon(1,2, 6, 10313, 0);
                Summon(1,1, 6, 10314, 0);
                return true;
            }

            return false;
        }
        
        public bool Event_5()
        {
            // The only event in this file that calls EndGame, passing true after the story.
            if (UnitDestory(4306 ) )
            {
                ShowStory(412905);
                EndGame(true);
                return true;
            }

            return false;
        }


        public bool Event_6()
        {
            if (UnitDestory(10204) )
            {
                // The story ids in Event_6 to Event_8 do not follow the 4129xx series used by this
                // class's other events.
                ShowStory(412602);
                AddFlag(10204);
                return true;
            }

            return false;
        }
        
        public bool Event_7()
        {
            if (UnitDestory(10205) )
            {
                ShowStory(412702);
                AddFlag(10205);
                return true;
            }

            return false;
        }
        
        public bool Event_8()
        {
            if (UnitDestory(10206) )
            {
                ShowStory(412802);
                AddFlag(10206);
                return true;
            }

            return false;
        }
        
        public bool Event_11()
        {
            // Event_11 to Event_14 flag 10302, 10303, 10313 and 10314, the ids Event_4 summons at
            // round 5.
            if (UnitDestory(10302) )
            {
                ShowStory(412911);
                AddFlag(10302);
                return true;
            }

            return false;
        }
        
        public bool Event_12()
        {
            if (UnitDestory(10303))
            {
                ShowStory(412912);
                AddFlag(10303);
                return true;
            }

            return false;
        }
        
        public bool Event_13()
        {
            if (UnitDestory(10313) )
            {
                ShowStory(412913);
                AddFlag(10313);
                return true;
            }

            return false;
        }
        
        public bool Event_14()
        {
            if (UnitDestory(10314) )
            {
                ShowStory(412914);
                AddFlag(10314);
                return true;
            }

            return false;
        }
    }
    
    /// <summary>
    /// Battle script whose first three events show no story. Enemy rounds 2, 3 and 4 summon groups
    /// with first argument 1, while my rounds 2, 3 and 5 summon groups with first argument 0.
    /// </summary>
    public class ScriptCombat_4130 : CombatEventListener
    {
        public bool Event_1()
        {
            if (EnemyRoundNum == 2)
            {
                Summon(1, 1, 4, 11313, 0);
                Summon(1, 2, 4, 12211, 0);
                Summon(1, 3, 3, 12212, 0);
                return true;
            }

            return false;
        }
        
        public bool Event_2()
        {
            if (EnemyRoundNum == 3)
            {
                Summon(1, 1, 4, 11342, 0);
                Summon(1, 2, 4, 11337, 0);
                Summon(1, 3, 3, 11333, 0);
                Summon(1, 4, 3, 11345, 0);
                return true;
            }

            return false;
        }
        
        public bool Event_3()
        {
            if (EnemyRoundNum == 4)
            {
                Summon(1, 1, 4, 11339, 0);
                Summon(1, 2, 4, 11340, 0);
                Summon(1, 3, 3, 11336, 0);
                return true;
            }

            return false;
        }

        public bool Event_4()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(413001);
                Summon(0, 4, 13, 1356, 0);
                Summon(0, 5, 12, 1357, 0);
                Summon(0, 6, 14, 1358, 0);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(413002);
                Summon(0, 4, 13, 1359, 0);
                Summon(0, 5, 13, 1360, 0);
                Summon(0, 6, 14, 1361, 0);
                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            if (MyRoundNum == 5)
            {
                ShowStory(413003);
                Summon(0, 1, 4, 720, 0);
                Summon(0, 2, 4, 721, 0);
                Summon(0, 3, 3, 723, 0);
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            // Event_7 to Event_9 each react to one destroyed id and apply a modifier with -1 as
            // the last argument: 100 to AdjustHitRate, 200 to AdjustDodge and 5 to AdjustDefend
            // respectively.
            if (UnitDestory(11401))
            {
                ShowStory(413004);
                AdjustHitRate(1, 100, -1);
                return true;
            }
            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(11402))
            {
                ShowStory(413005);
                AdjustDodge(1, 200, -1);
                return true;
            }
            return false;
        }

        public bool Event_9()
        {
            if (UnitDestory(14101))
            {
                ShowStory(413006);
                AdjustDefend(1, 5, -1);
                return true;
            }
            return false;
        }
    }
}
