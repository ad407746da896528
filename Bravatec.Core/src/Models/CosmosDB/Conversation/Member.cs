/*
 * Represents a conversation participant: an object id plus a type that may only be User, with its
 * own settings and dates, both created empty along with the member. Type hides the base property
 * under the same objectType name and stores into the base's protected field, so both views read
 * the same value.
 */
using Bravatec.Core.Enums.Sql;
using Bravatec.Core.Exceptions;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB.Conversation
{
    public class Member : DatabaseObject
    {
        [JsonProperty("objectType", NullValueHandling = NullValueHandling.Ignore)]
        public new TableType Type
        {
            get { return _type; }
            set
            {
                // Only this setter checks the type; assigning through a DatabaseObject reference
                // reaches the base setter instead.
                if (value != TableType.User)
                {
                    throw  new InvalidModelFieldException(typeof(Member), "Type", "Users are the only allowed member type!");
                }
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        private MemberSettings _settings =  new MemberSettings();
        [JsonProperty("settings", NullValueHandling = NullValueHandling.Ignore)]
        public MemberSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                OnPropertyChanged("Settings");
            }
        }

        private MemberDates _dates = new MemberDates();
        [JsonProperty("dates", NullValueHandling = NullValueHandling.Ignore)]
        public MemberDates Dates
        {
            get { return _dates; }
            set
            {
                _dates = value;
                OnPropertyChanged("Dates");
            }
        }
        
    }
}
