namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// What the pages share: the options, the signed-in user and session, web-service access and
    /// the network state. Forms must be initialised and an ISettingsManager registered before it is
    /// built, because a new DataAccess reads both. new Menu(…) publishes it as Menu.DataManager.
    /// </summary>
    public class DataManager
    {
        public DataManager(Options options, DataAccess dataAccess = null)
        {
            Options = options;
            DataAccess = dataAccess ?? new DataAccess();
            NetworkManager = new NetworkManager(DataAccess);
        }

        public Options Options { get; }

        public MultiUser MultiUser { get; set; }

        public DataAccess DataAccess { get; }

        /// <summary>
        /// Sent as the "Session" param; while it is null, DataAccess.GetData refuses the call.
        /// </summary>
        public string SessionId { get; set; }

        public NetworkManager NetworkManager { get; }
    }
}
