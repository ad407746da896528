/*
 * Models a named entry with a parent id, a display name, a file name, a path string and a size,
 * plus creator and amender ids and dates. Each property stores into its field and then calls
 * OnPropertyChanged with its own name, with no equality check before notifying. JsonProperty maps
 * each member to a camelCase key and uses NullValueHandling.Include throughout, so null strings
 * are serialized as null rather than omitted.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables

{
    public class Media_Item : NotifyChangedProperty
    {
        private long _id;
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        public long Id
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

        private long _parentId;
        /// <summary>
        /// Parent_Id is a long that cannot be null, so an item whose parent was never set reports
        /// 0.
        /// </summary>
        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Include)]
        public long Parent_Id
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

        private string _name;
        /// <summary>
        /// Name and File_Name are separate strings. The class derives neither from the other or
        /// from Path, so each must be set on its own.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Include)]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        private string _fileName;
        [JsonProperty("fileName", NullValueHandling = NullValueHandling.Include)]
        public string File_Name
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
                OnPropertyChanged("File_Name");
            }
        }

        private string _path;
        /// <summary>
        /// Path is kept as a plain string and is never joined with File_Name or normalised.
        /// Whatever is assigned is exactly what is announced and serialized.
        /// </summary>
        [JsonProperty("path", NullValueHandling = NullValueHandling.Include)]
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
                OnPropertyChanged("Path");
            }
        }

        private long _size;
        /// <summary>
        /// Size is a long with no unit conversion or bounds check, so a negative value is stored as
        /// given.
        /// </summary>
        [JsonProperty("size", NullValueHandling = NullValueHandling.Include)]
        public long Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
                OnPropertyChanged("Size");
            }
        }

        private long _createId;
        [JsonProperty("createId", NullValueHandling = NullValueHandling.Include)]
        public long Create_Id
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

        private long _amendId;
        [JsonProperty("amendId", NullValueHandling = NullValueHandling.Include)]
        public long Amend_Id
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
