/*
 * Carries three optional ids, for a user, an object and a type, to and from JSON, raising
 * PropertyChanged on each set.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql
{
    public class GetUserAssociation : NotifyChangedProperty
    {
        #region Private Properties

        private long? _userId;
        private long? _objectId;
        private int? _typeId;

        #endregion

        #region Properties

        /// <summary>
        /// Each property ignores null on write, so only ids that were set appear: with only User_Id
        /// set to 5 the JSON is {"userId":5}.
        /// </summary>
        [JsonProperty("userId", NullValueHandling = NullValueHandling.Ignore)]
        public long? User_Id
        {
            get => _userId;
            set
            {
                _userId = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("objectId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Object_Id
        {
            get => _objectId;
            set
            {
                _objectId = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("typeId", NullValueHandling = NullValueHandling.Ignore)]
        public int? Type_Id
        {
            get => _typeId;
            set
            {
                _typeId = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
