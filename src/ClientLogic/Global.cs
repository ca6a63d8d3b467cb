namespace ClientLogic
{
    public static class Global
    {
        // Set by GameMain when the game starts.
        public static MeManager MainMeManager;
    }
}
