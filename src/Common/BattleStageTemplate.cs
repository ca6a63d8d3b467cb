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

        // Event ids: completing any of them brings the support skill.
        public List<int> Support { get; set; }
    }
}
