/*
 * Gui class that adds nothing beyond its registered name "PlayAudioBattle".
 */
using Common;
using UnityEngine;


namespace ClientLogic
{
    public class PlayAudioGui : BaseGui
    {
        public static readonly string GuiName = "PlayAudioBattle";

    }
}
