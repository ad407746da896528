/*
 * Supplies Android-specific services behind ISettingsManager_Prilevio: text files in the app's
 * documents folder, a lazily opened SQLite database in the same folder, gallery pickers for images
 * and videos, the last known device position, a listing of the Downloads folder, and token
 * encryption. Password storage, loading and connectivity checks go to the Bravatec library, and
 * token encryption goes to SecurePassword. Media picking runs through MainActivity: the picker is
 * stored on the activity before the system chooser opens, and the user's choice arrives only after
 * these methods have returned.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WelmeRel;
using WelmeRel.Droid;
using Bravatec.Xamarin.Droid;
using Bravatec.Xamarin.Shell;
using Xamarin.Forms;
using Bravatec.Xamarin.Forms;
using SQLite;
using Java.IO;
using System.Runtime;
using System.Linq;
using System.Collections.Generic;

namespace WelmeRel.Droid
{
    /// <summary>
    /// Android implementation of ISettingsManager_Prilevio. Passwords, loading and connection status
    /// are passed through to Bravatec.Xamarin.Droid.SettingsManager.
    /// </summary>
    public class SettingsManager_Prilevio : ISettingsManager_Prilevio
    {
        /// <summary>
        /// Cached after the first successful open in GetOfflineDBConnection and shared by every
        /// later call on this instance.
        /// </summary>
        SQLiteConnection _connection;
        MediaPicker mp;
        /// <summary>
        /// Static, so across all instances it records whether the most recently started picker was
        /// for images (true) or videos (false).
        /// </summary>
        public static bool ImageSelected = true;
        MediaPicker mp_video;

        Android.Locations.Location _currentLocation;
        Android.Locations.LocationManager locMgr;
        string _locationProvider;

        /// <summary>
        /// Writes into the app's private documents folder and replaces any existing file. Any
        /// exception is caught here and reported as false.
        /// </summary>
        public bool Save(string filename, string text)
        {
            try
            {
                var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                var path = System.IO.Path.Combine(documentsPath, filename);
                System.IO.File.WriteAllText(path, text);
                return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a file from the folder Save writes to; null when it does not exist.
        /// </summary>
        public byte[] SaveFiles(string filename)
        {
            // Builds the path the same way Save does, so a file written there by name can be read
            // back here as raw bytes.
            var path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), filename);
            return System.IO.File.Exists(path) ? System.IO.File.ReadAllBytes(path) : null;
        }

        public string Load(string filename)
        {
            return Bravatec.Xamarin.Droid.SettingsManager.Load(filename);                     
        }

        public MediaPicker InitMediaPicker(bool TakePicture = false, Page CallingPage = null)
        {
            mp = new MediaPicker();
            // Only one of MainActivity's two picker fields holds a picker after this method; the
            // other is set to null so a picker from an earlier call is not left there. Both
            // pickers start the chooser with request code 1.
            var intent = new Android.Content.Intent();
            intent.SetType("image/*");
            intent.SetAction(Android.Content.Intent.ActionGetContent);
            ((MainActivity)Forms.Context).MediaPickerNonVideo = mp;
            ((MainActivity)Forms.Context).MediaPickerVideo = null;
            ImageSelected = true;
            ((Android.App.Activity)Forms.Context).StartActivityForResult(Android.Content.Intent.CreateChooser(intent, "Select photo"), 1);
            // StartActivityForResult returns at once, so the picker is handed back before the user
            // has chosen anything.
            mp.GotImage = true;
            return mp;
        }

        public MediaPicker InitMediaPicker_video(Page CallingPage = null)
        {
            mp_video = new MediaPicker();
            var intent = new Android.Content.Intent();
            intent.SetType("video/*");
            intent.SetAction(Android.Content.Intent.ActionGetContent);
            ((MainActivity)Forms.Context).MediaPickerNonVideo = null;
            ((MainActivity)Forms.Context).MediaPickerVideo = mp_video;
            ImageSelected = false;
            ((Android.App.Activity)Forms.Context).StartActivityForResult(Android.Content.Intent.CreateChooser(intent, "Select video"), 1);
            mp_video.GotImage = false;
            return mp_video;
        }

        public MediaPicker InitMediaPicker()
        {
            return InitMediaPicker(false, null);
        }

        public MediaPicker InitMediaPicker_video()
        {
            return InitMediaPicker_video(null);
        }

        public string LoadPassword(string Username)
        {
            return Bravatec.Xamarin.Droid.SettingsManager.LoadPassword(Username);
        }

        public bool SavePassword(string Username, string Password)
        {
            return Bravatec.Xamarin.Droid.SettingsManager.SavePassword(Username, Password);
        }

        public string InternetConnectionStatus()
        {
            return Bravatec.Xamarin.Droid.SettingsManager.InternetConnectionStatus();
        }

        public void SetSleepMode(bool On)
        {
        }

        /// <summary>
        /// Holds the last position found. It starts at latitude 0, longitude 0 and stays unchanged
        /// when the chosen provider has no cached fix, so callers get the previous position instead
        /// of null.
        /// </summary>
        Xamarin.Forms.Maps.Position p_CurrentLocation = new Xamarin.Forms.Maps.Position(0, 0);
        public Xamarin.Forms.Maps.Position GetCurrentLocation()
        {
            // Takes the first enabled provider in the order LocationManager lists them and asks it
            // for its last cached fix; no new location request is made.
            locMgr = Android.App.Application.Context.GetSystemService(Android.Content.Context.LocationService) as Android.Locations.LocationManager;
            var locationCriteria = new Android.Locations.Criteria();
            locationCriteria.Accuracy = Android.Locations.Accuracy.Fine;

            IList<string> acceptableLocationProviders = locMgr.GetProviders(true);

            if (acceptableLocationProviders.Any())
            {
                _locationProvider = acceptableLocationProviders.First();
            }
            else
            {
                _locationProvider = string.Empty;
            }

            var currentLocation = locMgr.GetLastKnownLocation(_locationProvider);
            if (currentLocation != null)
                p_CurrentLocation = new Xamarin.Forms.Maps.Position(currentLocation.Latitude, currentLocation.Longitude);

            return p_CurrentLocation;
        }

        public SQLiteConnection GetOfflineDBConnection(bool resetDatabase = false)
        {
            // resetDatabase only takes effect before the connection is first opened; once one is
            // cached, later calls return it and ignore the flag.
            if (_connection == null)
            {
                var DBName = "OfflineData.db3";
                var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                var path = System.IO.Path.Combine(documentsPath, DBName);
                try
                {
                    if (resetDatabase && System.IO.File.Exists(path))
                        System.IO.File.Delete(path);
                    // FullMutex opens SQLite in serialized mode, so the one shared connection can
                    // be used from several threads.
                    _connection = new SQLiteConnection(path, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex | SQLiteOpenFlags.SharedCache);
                }
                catch(System.Exception ex)
                {
                    // If deleting or opening fails, the error is swallowed and _connection stays
                    // null, so this call returns null and the next call tries again.
                    var s = ex.ToString();
                }
            }
            return _connection;
        }

        public bool iOS9OrLater()
        {
            // Fixed at true here, whatever Android version the device runs.
            return true;
        }

        public List<string> GetExternalStorage()
        {
            // Lists only the files directly inside the public Downloads folder on external
            // storage, as full paths; subfolders are not searched.
            var FilePath = Android.OS.Environment.ExternalStorageDirectory.Path + "/" + Android.OS.Environment.DirectoryDownloads;
            return System.IO.Directory.GetFiles(FilePath).ToList();
        }


        public string EncryptToken(string textToEncrypt, string encryptionPassword)
        {
            // Encryption and decryption are both handed to SecurePassword together with the
            // caller's password.
            return SecurePassword.Encrypt(textToEncrypt, encryptionPassword);
        }

        public string DecryptToken(string textToDecrypt, string decryptionPassword)
        {
            return SecurePassword.Decrypt(textToDecrypt, decryptionPassword);
        }
    }
}
