namespace ClientLogic
{
    public class DataManager
    {
        public ClientSetting ClientSeting { get; set; } = new ClientSetting();
    }
}
