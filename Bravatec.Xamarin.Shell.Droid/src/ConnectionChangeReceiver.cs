/*
 * Listens for the system connectivity-change broadcast and forwards each one to the shared data
 * manager's network manager as an old/new status pair. The receiver keeps the last status it
 * reported, so consecutive events chain: each event's old status is the previous event's new
 * status.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Xamarin.Forms;
using Bravatec.Xamarin.Forms;
using Bravatec.Xamarin.Shell;
using Bravatec.Xamarin.Droid;

namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// Connection change receiver.
    /// </summary>
    [BroadcastReceiver(Enabled = true)]
    [IntentFilter(new[] { "android.net.conn.CONNECTIVITY_CHANGE" })]
    public class ConnectionChangeReceiver : BroadcastReceiver
    {
        // Last status this instance reported; it is null until the first broadcast is forwarded,
        // so the first event carries a null old status.
        string _currentNetworkStatus;

        //-----------------------
        //-- Accessors
        //-----------------------

        /// <summary>
        /// Gets the data manager to use. 
        /// </summary>
        /// <value>The data manager.</value>
        DataManager _dataManager => Forms.Menu.Menu.DataManager;

        //-----------------------
        //-- Methods
        //-----------------------

        /// <summary>
        /// Raises the receive event.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="intent">Intent.</param>
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (_dataManager == null)
                {
                    return;
                }

                // Object initializers run in order, so OldStatus reads the previous value before
                // NewStatus stores the fresh reading into the field.
                _dataManager.NetworkManager.OnNetworkStatusChange(this, new NetworkStatusChangeEventArgs()
                {
                    OldStatus = _currentNetworkStatus,
                    NewStatus = _currentNetworkStatus = SettingsManager.InternetConnectionStatus()
                });
            }
            catch
            {
                // Never mind
            }
        }
    }
}
