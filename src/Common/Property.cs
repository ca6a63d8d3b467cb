namespace Common
{
    /// <summary>
    /// Item ids of the resources.
    /// </summary>
    public static class Property
    {
        public const int MONEY = 1;

        public const int OIL = 3;

        public const int BOMB = 4;

        public const int IRON = 5;

        public const int ALUMINUM = 6;
    }
}
