/*
 * Holds a user entry with its ids, first name, surname, position, division and site name, read
 * from and written to JSON, raising PropertyChanged on each set.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql
{
    public class MultiUser : NotifyChangedProperty
    {
        #region Private Properties

        private int _multiUserId;
        private long? _userId;
        private string _firstname;
        private string _surname;
        private string _position;
        private string _division;
        private string _siteName;

        #endregion

        #region Properties

        /// <summary>
        /// The JSON key multiUserId maps to Multiuserid, which is a separate id from User_Id.
        /// </summary>
        [JsonProperty("multiUserId")]
        public int Multiuserid
        {
            get => _multiUserId;
            set
            {
                _multiUserId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// User_Id is nullable, so a missing or null userId leaves it null rather than 0.
        /// </summary>
        [JsonProperty("userId")]
        public long? User_Id
        {
            get => _userId;
            set
            {
                _userId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No NullValueHandling is set on these strings, so with default settings a null one is
        /// written as JSON null.
        /// </summary>
        [JsonProperty("firstname")]
        public string Firstname
        {
            get => _firstname;
            set
            {
                _firstname = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("surname")]
        public string Surname
        {
            get => _surname;
            set
            {
                _surname = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("position")]
        public string Position
        {
            get => _position;
            set
            {
                _position = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("division")]
        public string Division
        {
            get => _division;
            set
            {
                _division = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The JSON key is site, not siteName, and maps to Site_Name.
        /// </summary>
        [JsonProperty("site")]
        public string Site_Name
        {
            get => _siteName;
            set
            {
                _siteName = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
