/*
 * Models a text note attached to a parent id, with an optional table id and creator and amender
 * ids and dates. Each setter writes its backing field and then calls OnPropertyChanged with the
 * property name, even when the value is unchanged. JsonProperty attributes map the underscored C#
 * names to camelCase JSON keys such as parentId and tableId. NullValueHandling only matters for
 * the nullable members Table_Id and Note, because the int and DateTime members can never be null
 * when written.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class Generic_Note : NotifyChangedProperty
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
        /// <summary>
        /// Parent_Id is a plain int, so Ignore never omits it when writing. When reading, a JSON
        /// null for parentId is skipped and the field keeps its current value, 0 on a new object.
        /// </summary>
        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Ignore)]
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

        private int? _tableId;
        /// <summary>
        /// Table_Id is the only nullable number here. With Ignore, a null tableId is left out of
        /// the JSON entirely rather than written as null.
        /// </summary>
        [JsonProperty("tableId", NullValueHandling = NullValueHandling.Ignore)]
        public int? Table_Id
        {
            get
            {
                return _tableId;
            }
            set
            {
                _tableId = value;
                OnPropertyChanged("Table_Id");
            }
        }

        private string _note;
        /// <summary>
        /// Include writes "note": null when Note is unset, so consumers still see the key when
        /// there is no text.
        /// </summary>
        [JsonProperty("note", NullValueHandling = NullValueHandling.Include)]
        public string Note
        {
            get
            {
                return _note;
            }
            set
            {
                _note = value;
                OnPropertyChanged("Note");
            }
        }

        private int _createId;
        [JsonProperty("createId", NullValueHandling = NullValueHandling.Ignore)]
        public int Create_Id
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

        private DateTime _createDate;
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Include)]
        public DateTime Create_Date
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

        private int _amendId;
        [JsonProperty("amendId", NullValueHandling = NullValueHandling.Ignore)]
        public int Amend_Id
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

        private DateTime _amendDate;
        [JsonProperty("amendDate", NullValueHandling = NullValueHandling.Include)]
        public DateTime Amend_Date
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
    }
}
