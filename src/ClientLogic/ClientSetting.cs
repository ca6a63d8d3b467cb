/*
 * Holds the player's play, sound and display options as plain properties.
 */
namespace ClientLogic
{
    /// <summary>
    /// The player's settings. The int flags store 1 for on.
    /// </summary>
    public class ClientSetting
    {
        public PlayMode PlayMode { get; set; }

        private bool displayMusic = true;

        /// <summary>
        /// A change raises MusicSettingChange, which the battle clears once it has handled it.
        /// </summary>
        public bool DisplayMusic
        {
            get { return displayMusic; }
            set
            {
                // Only an actual change sets MusicSettingChange. Assigning the same value leaves
                // the flag as it was.
                if (displayMusic != value)
                {
                    displayMusic = value;
                    MusicSettingChange = true;
                }
            }
        }

        public bool DisplaySound { get; set; } = true;

        public bool MusicSettingChange { get; set; }

        public bool ShowTutorial { get; set; } = true;

        /// <summary>
        /// The Change methods store 1 for true and 0 for false in these int flags, for example
        /// ChangeShowShipHp(false) sets showShipHp to 0.
        /// </summary>
        public int attackCheck { get; set; } = 1;

        public int showShipHp { get; set; } = 1;

        public int showShipName { get; set; } = 1;

        public int showShipType { get; set; } = 1;

        public bool useModel { get; set; }

        public bool doubleConfirm { get; set; }

        public bool UseModel()
        {
            return useModel;
        }

        public bool IsDoubleConfirm()
        {
            return doubleConfirm;
        }

        public void ChangeAttackCheck(bool value)
        {
            attackCheck = value ? 1 : 0;
        }

        /// <summary>
        /// This writes doubleConfirm, which IsDoubleConfirm reads back.
        /// </summary>
        public void ChangeMoveModel(bool value)
        {
            doubleConfirm = value;
        }

        public void ChangeUseModel(bool value)
        {
            useModel = value;
        }

        public void ChangeShowShipHp(bool value)
        {
            showShipHp = value ? 1 : 0;
        }

        public void ChangeShowShipName(bool value)
        {
            showShipName = value ? 1 : 0;
        }

        public void ChangeShowTypeName(bool value)
        {
            showShipType = value ? 1 : 0;
        }
    }
}
