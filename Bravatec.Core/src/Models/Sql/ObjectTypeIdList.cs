/*
 * Pairs an optional id with an optional TableType and formats the pair as text.
 */
using Bravatec.Core.Enums.Sql;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql
{
    public class ObjectTypeIdList : NotifyChangedProperty
    {

        #region Private Singles

        private long? _id;
        private TableType? _type;

        #endregion

        #region Constructors

        /// <summary>
        /// Every constructor chains to the two-argument one, which assigns through the properties
        /// and so raises PropertyChanged before any handler can be attached.
        /// </summary>
        public ObjectTypeIdList() : this(null, null) { }
        public ObjectTypeIdList(long id) : this(id, null) { }
        public ObjectTypeIdList(TableType type) : this(null, type) { }

        public ObjectTypeIdList(long? id, TableType? type)
        {
            this.Id = id;
            this.Type = type;
        }

        #endregion

        #region Properties

        [JsonProperty("id")]
        public long? Id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("type")]
        public TableType? Type
        {
            get => _type;
            set
            {
                _type = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Joins the two with a tilde, a null part printing as empty: id 12 with no type gives
        /// "12~", and a set Type prints as its enum text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}~{1}", Id, Type);
        }

        #endregion
    }
}
