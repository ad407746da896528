/*
 * Models a rating with an optional quote for a parent id and a configuration table id. It also
 * carries an anonymity switch, a flag with its own id and date, creator and amender ids and dates,
 * and a reviewer string. Each property stores its value and then calls OnPropertyChanged with its
 * own name, without checking whether the value changed. For the nullable members, the
 * NullValueHandling setting decides whether a null is written or dropped: Flagged_Id,
 * Flagged_Date, Quote and Reviewer are dropped when null, while the create and amend members are
 * written as explicit nulls.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class Generic_Reviews : NotifyChangedProperty
    {
        private int _id;
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        private int _parentId;
        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Include)]
        public int Parent_Id
        {
            get
            {
                return _parentId;
            }
            set
            {
                _parentId = value;
                OnPropertyChanged("Parent_Id");
            }
        }

        private int _genericConfigurationTableId;
        /// <summary>
        /// The JSON key is tableId, not a camelCase form of the C# name, so JSON read or written
        /// here pairs tableId with Generic_Configuration_Table_Id.
        /// </summary>
        [JsonProperty("tableId", NullValueHandling = NullValueHandling.Include)]
        public int Generic_Configuration_Table_Id
        {
            get
            {
                return _genericConfigurationTableId;
            }
            set
            {
                _genericConfigurationTableId = value;
                OnPropertyChanged("Generic_Configuration_Table_Id");
            }
        }

        private short _rating;
        /// <summary>
        /// Rating is a short, and the setter does no range check, so any value from -32768 to 32767
        /// is stored and announced.
        /// </summary>
        [JsonProperty("rating", NullValueHandling = NullValueHandling.Ignore)]
        public short Rating
        {
            get
            {
                return _rating;
            }
            set
            {
                _rating = value;
                OnPropertyChanged("Rating");
            }
        }

        private string _quote;
        [JsonProperty("quote", NullValueHandling = NullValueHandling.Ignore)]
        public string Quote
        {
            get
            {
                return _quote;
            }
            set
            {
                _quote = value;
                OnPropertyChanged("Quote");
            }
        }

        private bool _treatAnonymous;
        /// <summary>
        /// Treat_Anonymous is a non-nullable bool, so it is always written and is false until set.
        /// </summary>
        [JsonProperty("treatAnonymous", NullValueHandling = NullValueHandling.Include)]
        public bool Treat_Anonymous
        {
            get
            {
                return _treatAnonymous;
            }
            set
            {
                _treatAnonymous = value;
                OnPropertyChanged("Treat_Anonymous");
            }
        }

        /// <summary>
        /// Flagged, Flagged_Id and Flagged_Date are set independently, and no code in this class
        /// keeps them in step. For example, Flagged can be true while the id and date are still
        /// null.
        /// </summary>
        private bool _flagged;
        [JsonProperty("flagged", NullValueHandling = NullValueHandling.Include)]
        public bool Flagged
        {
            get
            {
                return _flagged;
            }
            set
            {
                _flagged = value;
                OnPropertyChanged("Flagged");
            }
        }

        private long? _flaggedId;
        [JsonProperty("flaggedId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Flagged_Id
        {
            get
            {
                return _flaggedId;
            }
            set
            {
                _flaggedId = value;
                OnPropertyChanged("Flagged_Id");
            }
        }

        private DateTime? _flaggedDate;
        [JsonProperty("flaggedDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? Flagged_Date
        {
            get
            {
                return _flaggedDate;
            }
            set
            {
                _flaggedDate = value;
                OnPropertyChanged("Flagged_Date");
            }
        }

        private long? _createId;
        /// <summary>
        /// Here the create and amend members are nullable and use Include, so a review with none of
        /// them set serializes createId, createDate, amendId and amendDate as explicit nulls.
        /// </summary>
        [JsonProperty("createId", NullValueHandling = NullValueHandling.Include)]
        public long? Create_Id
        {
            get
            {
                return _createId;
            }
            set
            {
                _createId = value;
                OnPropertyChanged("Create_Id");
            }
        }

        private DateTime? _createDate;
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Include)]
        public DateTime? Create_Date
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
                OnPropertyChanged("Create_Date");
            }
        }

        private long? _amendId;
        [JsonProperty("amendId", NullValueHandling = NullValueHandling.Include)]
        public long? Amend_Id
        {
            get
            {
                return _amendId;
            }
            set
            {
                _amendId = value;
                OnPropertyChanged("Amend_Id");
            }
        }

        private DateTime? _amendDate;
        [JsonProperty("amendDate", NullValueHandling = NullValueHandling.Include)]
        public DateTime? Amend_Date
        {
            get
            {
                return _amendDate;
            }
            set
            {
                _amendDate = value;
                OnPropertyChanged("Amend_Date");
            }
        }

        private string _reviewer;
        /// <summary>
        /// With Ignore, a null Reviewer is left out of the output, and a JSON null for reviewer
        /// leaves the current value untouched on read.
        /// </summary>
        [JsonProperty("reviewer", NullValueHandling = NullValueHandling.Ignore)]
        public string Reviewer
        {
            get
            {
                return _reviewer;
            }
            set
            {
                _reviewer = value;
                OnPropertyChanged("Reviewer");
            }
        }

    }
}
