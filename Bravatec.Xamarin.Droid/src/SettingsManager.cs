/*
 * Stores settings text and per-user encrypted passwords as files in the app's personal folder, and
 * reports the current network type. The file methods catch their own errors and return false or an
 * empty string instead of throwing. Password files are named after the trimmed, lower-cased
 * username, and that same string is passed to SecurePassword for both encryption and decryption.
 * Because Save and Load use the same folder, a settings filename that matches a normalised
 * username refers to the same file.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Net;
using Console = System.Console;

namespace Bravatec.Xamarin.Droid
{
    public static class SettingsManager
    {
        /// <summary>
        /// The write replaces any existing file. Any exception, including a null filename, gives
        /// false.
        /// </summary>
        public static bool Save(string filename, string text)
        {
            try
            {
                string path = Path.Combine(
                                            System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                                            filename);

                File.WriteAllText(path, text);
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// A missing file, a read error and an empty file all return "", so callers cannot tell
        /// them apart.
        /// </summary>
        public static string Load(string filename)
        {
            try
            {
                string path = Path.Combine(
                                            System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                                            filename);

                if (File.Exists(path))
                {
                    return File.ReadAllText(path);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            return "";
        }

        public static string LoadPassword(string Username)
        {
            try
            {
                // This normalisation must match SavePassword. For example, " Alice " and "alice"
                // share one file and one key. A null username throws here and is caught, so the
                // method returns "".
                Username = Username.Trim().ToLower();
                string path = Path.Combine(
                                            System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                                            Username);

                if (File.Exists(path))
                {
                    // Decryption is passed the normalised username, the same value SavePassword
                    // gives Encrypt.
                    return SecurePassword.Decrypt(File.ReadAllText(path), Username);
                }

                return "";
            }
            catch
            {
                return "";
            }
        }

        public static bool SavePassword(string Username, string Password)
        {
            try
            {
                // The same trim and lower-casing as LoadPassword, so a later load finds this file.
                Username = Username.Trim().ToLower();
                string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), Username);
                File.WriteAllText(path, SecurePassword.Encrypt(Password, Username));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns one of three fixed strings. Wi-Fi is checked first, so "wifi" is returned when
        /// both Wi-Fi and mobile are connected.
        /// </summary>
        public static string InternetConnectionStatus()
        {
            var connectivityManager = (ConnectivityManager) global::Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
            var wifiNetworkInfo = connectivityManager.GetNetworkInfo(ConnectivityType.Wifi);
            if (wifiNetworkInfo != null && wifiNetworkInfo.IsConnected)
            {
                return "wifi";
            }

            var mobileNetworkInfo = connectivityManager.GetNetworkInfo(ConnectivityType.Mobile);
            if (mobileNetworkInfo != null && mobileNetworkInfo.IsConnected)
            {
                return "cellular";
            }

            return "no connection";
        }
    }
}
