/*
 * Holds per-conversation options: a join filter of object id and type pairs, a read-only flag, an
 * icon and whether the creator is added as an owner member. Null values are omitted from the JSON,
 * while the two flags are value types and are always written.
 */
using System.Collections.Generic;

namespace Bravatec.Core.Models.CosmosDB.Conversation
{
    public class ConversationSettings : NotifyChangedProperty
    {
        private List<DatabaseObject> _joinFilter;
        private bool _readOnly;
        /// <summary>
        /// Defaults to true, so Conversation.Members adds the creator as owner unless this is
        /// switched off before Members is first read while empty.
        /// </summary>
        private bool _addCreatorAsOwnerMember = true;
        private string _icon;

        [Newtonsoft.Json.JsonProperty("joinFilter", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DatabaseObject> JoinFilter
        {
            get { return _joinFilter; }
            set
            {
                _joinFilter = value;
                OnPropertyChanged("JoinFilter");
            }
        }

        [Newtonsoft.Json.JsonProperty("readOnly", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }

        [Newtonsoft.Json.JsonProperty("addCreatorAsOwnerMember", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AddCreatorAsOwnerMember
        {
            get { return _addCreatorAsOwnerMember; }
            set
            {
                _addCreatorAsOwnerMember = value;
                OnPropertyChanged("AddCreatorAsOwnerMember");
            }
        }

        [Newtonsoft.Json.JsonProperty("icon", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                OnPropertyChanged("Icon");
            }
        }
    }
}
