using System.Collections.Generic;

namespace Common
{
    public class BattleStageTemplate
    {
        public int MapId { get; set; }

        // Clip name under Resources/sound/.
        public string bgm { get; set; }

        // The bonus group rolled once per chest.
        public string Bonus { get; set; }

        // Completed events (the map ids of won chapter battles): any of them brings the
        // support skill.
        public List<int> Support { get; set; }

        // The cells {x, y} of the fighting team's ships, in fleet order.
        public List<List<int>> Start { get; set; }

        // The enemies at the start, each {unitId, x, y}.
        public List<List<int>> Enemies { get; set; }
    }
}
