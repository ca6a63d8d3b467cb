/*
 * Holds the client settings, starting from a default ClientSetting.
 */
namespace ClientLogic
{
    public class DataManager
    {
        public ClientSetting ClientSetting { get; set; } = new ClientSetting();
    }
}
