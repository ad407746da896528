/*
 * Gathers the fields used to create one user record: name parts, address lines, phone numbers and
 * email, five boolean flags, audit ids and dates, login credentials and lockout data. Each
 * property stores its value and raises a change notification under its own name. Each also carries
 * a JsonProperty key equal to the property name with a lowercase first letter. The class does no
 * validation, so empty, null or out-of-range values pass through unchanged.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.User
{
    /// <summary>
    /// Model to create a User.
    /// This model has properties in camel case due to the multiple database calls that require the JSON object to be aligned in a certain way.
    /// If this object is required to be sent back to the UI, then it should be changed to have the properties containing the first letter capitalised.
    /// </summary>
    public class SingleCreate : NotifyChangedProperty
    {
        #region Private Variables
        /// <summary>
        /// The backing fields mirror the properties one for one. Assigning a field directly skips
        /// the change notification that the matching setter raises.
        /// </summary>
        private string _title;
        private string _firstname;
        private string _initials;
        private string _middleName;
        private string _surname;
        private string _address1;
        private string _address2;
        private string _address3;
        private string _town;
        private string _county;
        private string _postcode;
        private string _telephoneDay;
        private string _telephoneEvening;
        private string _mobile;
        private string _email;
        private bool _mPS;
        private bool _tPS;
        private bool _ePS;
        private bool _sMSPS;
        private bool _fPS;
        private DateTime? _createDate;
        private int? _createId;
        private DateTime? _amendDate;
        private int? _amendId;
        private DateTime? _lastLogin;
        private string _username;
        private string _password;
        private string _reminderQuestion;
        private string _reminderAnswer;
        private int _active;
        private int _sourceId;
        private string _password_Hash;
        private string _salt;
        private int _failedLoginCount;
        private DateTime? _lockoutDateTime;
        #endregion

        /// <summary>
        /// Key and property name differ only in their first letter. Renaming the property changes
        /// the name passed to OnPropertyChanged but not the JSON key, so the two must be kept in
        /// step by hand.
        /// </summary>
        [JsonProperty("title")]
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Json.NET matches keys case-insensitively when reading but writes them exactly as given.
        /// As a result, "firstname" and "middleName" keep their differing casing on output.
        /// </summary>
        [JsonProperty("firstname")]
        public string Firstname
        {
            get => _firstname;
            set
            {
                _firstname = value;
                OnPropertyChanged(nameof(Firstname));
            }
        }

        [JsonProperty("initials")]
        public string Initials
        {
            get => _initials;
            set
            {
                _initials = value;
                OnPropertyChanged(nameof(Initials));
            }
        }

        [JsonProperty("middleName")]
        public string MiddleName
        {
            get => _middleName;
            set
            {
                _middleName = value;
                OnPropertyChanged(nameof(MiddleName));
            }
        }

        [JsonProperty("surname")]
        public string Surname
        {
            get => _surname;
            set
            {
                _surname = value;
                OnPropertyChanged(nameof(Surname));
            }
        }

        /// <summary>
        /// The three address lines are independent strings with no ordering or length rule here,
        /// and an unused line stays null.
        /// </summary>
        [JsonProperty("address1")]
        public string Address1
        {
            get => _address1;
            set
            {
                _address1 = value;
                OnPropertyChanged(nameof(Address1));
            }
        }

        [JsonProperty("address2")]
        public string Address2
        {
            get => _address2;
            set
            {
                _address2 = value;
                OnPropertyChanged(nameof(Address2));
            }
        }

        [JsonProperty("address3")]
        public string Address3
        {
            get => _address3;
            set
            {
                _address3 = value;
                OnPropertyChanged(nameof(Address3));
            }
        }

        [JsonProperty("town")]
        public string Town
        {
            get => _town;
            set
            {
                _town = value;
                OnPropertyChanged(nameof(Town));
            }
        }

        [JsonProperty("county")]
        public string County
        {
            get => _county;
            set
            {
                _county = value;
                OnPropertyChanged(nameof(County));
            }
        }

        [JsonProperty("postcode")]
        public string Postcode
        {
            get => _postcode;
            set
            {
                _postcode = value;
                OnPropertyChanged(nameof(Postcode));
            }
        }

        /// <summary>
        /// Phone numbers and the email address are plain strings, and this class checks none of
        /// their formats.
        /// </summary>
        [JsonProperty("telephoneDay")]
        public string TelephoneDay
        {
            get => _telephoneDay;
            set
            {
                _telephoneDay = value;
                OnPropertyChanged(nameof(TelephoneDay));
            }
        }

        [JsonProperty("telephoneEvening")]
        public string TelephoneEvening
        {
            get => _telephoneEvening;
            set
            {
                _telephoneEvening = value;
                OnPropertyChanged(nameof(TelephoneEvening));
            }
        }

        [JsonProperty("mobile")]
        public string Mobile
        {
            get => _mobile;
            set
            {
                _mobile = value;
                OnPropertyChanged(nameof(Mobile));
            }
        }

        [JsonProperty("email")]
        public string Email
        {
            get => _email;
            set
            {
                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        /// <summary>
        /// The key keeps the property's capitals after the first letter, so MPS is written as "mPS"
        /// and SMSPS as "sMSPS".
        /// </summary>
        [JsonProperty("mPS")]
        public bool MPS
        {
            get => _mPS;
            set
            {
                _mPS = value;
                OnPropertyChanged(nameof(MPS));
            }
        }

        [JsonProperty("tPS")]
        public bool TPS
        {
            get => _tPS;
            set
            {
                _tPS = value;
                OnPropertyChanged(nameof(TPS));
            }
        }

        [JsonProperty("ePS")]
        public bool EPS
        {
            get => _ePS;
            set
            {
                _ePS = value;
                OnPropertyChanged(nameof(EPS));
            }
        }

        [JsonProperty("sMSPS")]
        public bool SMSPS
        {
            get => _sMSPS;
            set
            {
                _sMSPS = value;
                OnPropertyChanged(nameof(SMSPS));
            }
        }

        [JsonProperty("fPS")]
        public bool FPS
        {
            get => _fPS;
            set
            {
                _fPS = value;
                OnPropertyChanged(nameof(FPS));
            }
        }

        /// <summary>
        /// CreateDate, AmendDate, LastLogin and LockoutDateTime are nullable, so an unset value
        /// stays null instead of becoming DateTime.MinValue. The same holds for the int? values
        /// CreateId and AmendId.
        /// </summary>
        [JsonProperty("createDate")]
        public DateTime? CreateDate
        {
            get => _createDate;
            set
            {
                _createDate = value;
                OnPropertyChanged(nameof(CreateDate));
            }
        }

        [JsonProperty("createId")]
        public int? CreateId
        {
            get => _createId;
            set
            {
                _createId = value;
                OnPropertyChanged(nameof(CreateId));
            }
        }

        [JsonProperty("amendDate")]
        public DateTime? AmendDate
        {
            get => _amendDate;
            set
            {
                _amendDate = value;
                OnPropertyChanged(nameof(AmendDate));
            }
        }

        [JsonProperty("amendId")]
        public int? AmendId
        {
            get => _amendId;
            set
            {
                _amendId = value;
                OnPropertyChanged(nameof(AmendId));
            }
        }

        [JsonProperty("lastLogin")]
        public DateTime? LastLogin
        {
            get => _lastLogin;
            set
            {
                _lastLogin = value;
                OnPropertyChanged(nameof(LastLogin));
            }
        }

        [JsonProperty("username")]
        public string Username
        {
            get => _username;
            set
            {
                _username = value;
                OnPropertyChanged(nameof(Username));
            }
        }

        /// <summary>
        /// The model has a Password property and separate Password_Hash and Salt properties.
        /// Nothing here derives one from the others, so each is serialized exactly as the caller
        /// filled it.
        /// </summary>
        [JsonProperty("password")]
        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        [JsonProperty("reminderQuestion")]
        public string ReminderQuestion
        {
            get => _reminderQuestion;
            set
            {
                _reminderQuestion = value;
                OnPropertyChanged(nameof(ReminderQuestion));
            }
        }

        [JsonProperty("reminderAnswer")]
        public string ReminderAnswer
        {
            get => _reminderAnswer;
            set
            {
                _reminderAnswer = value;
                OnPropertyChanged(nameof(ReminderAnswer));
            }
        }

        /// <summary>
        /// Active is an int here, unlike the bool Active in the library models, so it serializes as
        /// a JSON number rather than true or false.
        /// </summary>
        [JsonProperty("active")]
        public int Active
        {
            get => _active;
            set
            {
                _active = value;
                OnPropertyChanged(nameof(Active));
            }
        }

        [JsonProperty("sourceId")]
        public int SourceId
        {
            get => _sourceId;
            set
            {
                _sourceId = value;
                OnPropertyChanged(nameof(SourceId));
            }
        }

        /// <summary>
        /// The underscore carries into the key, giving "password_Hash".
        /// </summary>
        [JsonProperty("password_Hash")]
        public string Password_Hash
        {
            get => _password_Hash;
            set
            {
                _password_Hash = value;
                OnPropertyChanged(nameof(Password_Hash));
            }
        }

        [JsonProperty("salt")]
        public string Salt
        {
            get => _salt;
            set
            {
                _salt = value;
                OnPropertyChanged(nameof(Salt));
            }
        }

        /// <summary>
        /// FailedLoginCount defaults to 0, and nothing here increments it or sets LockoutDateTime.
        /// Both are stored exactly as assigned.
        /// </summary>
        [JsonProperty("failedLoginCount")]
        public int FailedLoginCount
        {
            get => _failedLoginCount;
            set
            {
                _failedLoginCount = value;
                OnPropertyChanged(nameof(FailedLoginCount));
            }
        }

        [JsonProperty("lockoutDateTime")]
        public DateTime? LockoutDateTime
        {
            get => _lockoutDateTime;
            set
            {
                _lockoutDateTime = value;
                OnPropertyChanged(nameof(LockoutDateTime));
            }
        }
    }
}
