/*
 * Holds lists of credentials and attributes read from and written to JSON, with the nested
 * Credential and Attribute classes as their items. Both lists are null until set or deserialized.
 * Each setter raises PropertyChanged only when a whole list is replaced, not when items are added
 * to it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Sql
{
    public class Saml : NotifyChangedProperty
    {
        #region Private Properties

        private List<Credential> _credentials;
        /// <summary>
        /// Inside Saml, Attribute names the nested class below, not System.Attribute.
        /// </summary>
        private List<Attribute> _attributes;

        #endregion

        #region Properties

        [JsonProperty("credentials")]
        public List<Credential> Credentials
        {
            get => _credentials;
            set
            {
                _credentials = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("attributes")]
        public List<Attribute> Attributes
        {
            get => _attributes;
            set
            {
                _attributes = value;
                OnPropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// A username and two URLs per credential, each setter raising PropertyChanged.
        /// </summary>
        public class Credential : NotifyChangedProperty
        {

            #region Private Properties

            private string _username;
            private string _target_Url;
            private string _partner_Url;

            #endregion

            #region Properties

            [JsonProperty("username")]
            public string Username
            {
                get => _username;
                set
                {
                    _username = value;
                    OnPropertyChanged();
                }
            }

            [JsonProperty("target_Url")]
            public string Target_Url
            {
                get => _target_Url;
                set
                {
                    _target_Url = value;
                    OnPropertyChanged();
                }
            }

            /// <summary>
            /// The JSON key for this one keeps a capital P, unlike target_Url.
            /// </summary>
            [JsonProperty("Partner_Url")]
            public string Partner_Url
            {
                get => _partner_Url;
                set
                {
                    _partner_Url = value;
                    OnPropertyChanged();
                }
            }

            #endregion
        }

        /// <summary>
        /// A name and value pair, each setter raising PropertyChanged.
        /// </summary>
        public class Attribute : NotifyChangedProperty
        {
            #region Private Properties

            private string _name;
            private string _value;

            #endregion

            #region Properties

            [JsonProperty("name")]
            public string Name
            {
                get => _name;
                set
                {
                    _name = value;
                    OnPropertyChanged();
                }
            }

            /// <summary>
            /// The JSON key values is read into and written from the single string property Value.
            /// </summary>
            [JsonProperty("values")]
            public string Value
            {
                get => _value;
                set
                {
                    _value = value;
                    OnPropertyChanged();
                }
            }

            #endregion
        }
    }
}
