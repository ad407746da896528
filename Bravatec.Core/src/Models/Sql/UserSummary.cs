/*
 * Summarizes one user: id, username and display name, create and amend dates, flags for active,
 * locked out, email and security questions, the last successful login, and counts of successful
 * and failed logins over 30 days. Each setter stores its field and passes the underscored C# name
 * to OnPropertyChanged. The JSON keys are shorter camelCase forms that often differ from the C#
 * names.
 */
using Newtonsoft.Json;

using System;

namespace Bravatec.Core.Models.Sql
{
    [Serializable]
    public class UserSummary : NotifyChangedProperty
    {
        #region Properties

        [JsonProperty("id")]
        public long Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        [JsonProperty("username")]
        public string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                OnPropertyChanged("Username");
            }
        }

        [JsonProperty("displayName")]
        public string Display_Name
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                OnPropertyChanged("Display_Name");
            }
        }

        /// <summary>
        /// The create and amend dates are non-nullable and default to DateTime.MinValue when not
        /// set.
        /// </summary>
        [JsonProperty("createDate")]
        public DateTime Create_Date
        {
            get { return _createDate; }
            set
            {
                _createDate = value;
                OnPropertyChanged("Create_Date");
            }
        }

        [JsonProperty("amendDate")]
        public DateTime Amend_Date
        {
            get { return _amendDate; }
            set
            {
                _amendDate = value;
                OnPropertyChanged("Amend_Date");
            }
        }

        [JsonProperty("active")]
        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                OnPropertyChanged("Active");
            }
        }

        /// <summary>
        /// The only nullable date here. Under Newtonsoft's default null handling, a null value is
        /// written as "lastLogin": null.
        /// </summary>
        [JsonProperty("lastLogin")]
        public DateTime? Last_Successful_Login
        {
            get { return _lastLogin; }
            set
            {
                _lastLogin = value;
                OnPropertyChanged("Last_Successful_Login");
            }
        }

        /// <summary>
        /// The JSON key locked differs from the C# name Is_Locked_Out.
        /// </summary>
        [JsonProperty("locked")]
        public bool Is_Locked_Out
        {
            get { return _locked; }
            set
            {
                _locked = value;
                OnPropertyChanged("Is_Locked_Out");
            }
        }

        /// <summary>
        /// Sent as emailProvided in JSON. This class only stores the flag and does not inspect any
        /// address.
        /// </summary>
        [JsonProperty("emailProvided")]
        public bool Has_Valid_Email_Address
        {
            get { return _emailProvided; }
            set
            {
                _emailProvided = value;
                OnPropertyChanged("Has_Valid_Email_Address");
            }
        }

        [JsonProperty("securityQuestionsProvided")]
        public bool Has_Security_Questions
        {
            get { return _securityQuestionsProvided; }
            set
            {
                _securityQuestionsProvided = value;
                OnPropertyChanged("Has_Security_Questions");
            }
        }

        /// <summary>
        /// The 30-day window appears only in the names. This class stores whatever count it is
        /// given and neither computes nor checks it.
        /// </summary>
        [JsonProperty("successfulLoginsLast30Days")]
        public int Successful_Login_Last_30_Days
        {
            get { return _successfulLoginsLast30Days; }
            set
            {
                _successfulLoginsLast30Days = value;
                OnPropertyChanged("Successful_Login_Last_30_Days");
            }
        }

        /// <summary>
        /// Likewise a plain int, with no lower bound enforced.
        /// </summary>
        [JsonProperty("failedLoginsLast30Days")]
        public int Failed_Login_Last_30_Days
        {
            get{ return _failedLoginsLast30Days; }
            set
            {
                _failedLoginsLast30Days = value;
                OnPropertyChanged("Failed_Login_Last_30_Days");
            }
        }
        #endregion

        #region PrivateProperties

        private long _id;
        private string _username;
        private string _displayName;
        private DateTime _createDate;
        private DateTime _amendDate;
        private bool _active;
        private DateTime? _lastLogin;
        private bool _locked;
        private bool _emailProvided;
        private bool _securityQuestionsProvided;
        private int _successfulLoginsLast30Days;
        private int _failedLoginsLast30Days;
        #endregion
    }
}
