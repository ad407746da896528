/*
 * Declares platform services for saving and loading named text, media pickers, per-username
 * passwords, connection status, sleep mode, current map position, external storage paths, file
 * bytes, and token encryption and decryption keyed by a password.
 */
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using System.Collections.Generic;

namespace Bravatec.Xamarin.Forms
{
    public interface ISettingsManager
    {
        bool Save(string filename, string text);
        string Load(string filename);
        MediaPicker InitMediaPicker();
        MediaPicker InitMediaPicker_video();
        bool SavePassword(string Username, string Password);
        string LoadPassword(string Username);

        string InternetConnectionStatus();
        void SetSleepMode(bool On);
        /// <summary>
        /// The global:: prefix is needed because, inside namespace Bravatec.Xamarin.Forms, a bare
        /// Xamarin.Forms would resolve to Bravatec.Xamarin.Forms instead of the library.
        /// </summary>
        global::Xamarin.Forms.Maps.Position GetCurrentLocation();

        // External Storage (SD Cards) if exist
        List<string> GetExternalStorage();

        byte[] SaveFiles(string filename);

        string EncryptToken(string Token, string Password);

        string DecryptToken(string Token, string Password);

    }
}
