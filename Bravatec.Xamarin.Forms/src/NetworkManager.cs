using System;

namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// A connectivity change. Each status is "wifi", "cellular" or "no connection".
    /// </summary>
    public class NetworkStatusChangeEventArgs : EventArgs
    {
        public string OldStatus { get; set; }
        public string NewStatus { get; set; }
    }

    /// <summary>
    /// Receives connectivity changes from the platform, keeps DataAccess.hasNetwork current and
    /// passes each change on through NetworkStatusChanged.
    /// </summary>
    public class NetworkManager
    {
        private readonly DataAccess dataAccess;

        public event EventHandler<NetworkStatusChangeEventArgs> NetworkStatusChanged;

        public NetworkManager(DataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
        }

        public void OnNetworkStatusChange(object sender, NetworkStatusChangeEventArgs e)
        {
            dataAccess.hasNetwork = e.NewStatus != "no connection";
            NetworkStatusChanged?.Invoke(this, e);
        }
    }
}
