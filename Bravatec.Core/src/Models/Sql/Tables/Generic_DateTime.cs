/*
 * Holds one DateTime value tied to a parent id, a configuration table id and a configuration key
 * id, plus creator and amender ids with their timestamps. Each property writes its private backing
 * field and then calls OnPropertyChanged from the NotifyChangedProperty base with the property's
 * own name, so listeners hear of every assignment. The setters do not compare old and new values,
 * so assigning the same value still raises a notification. No JsonProperty attributes appear here,
 * so if this type is serialized with Newtonsoft.Json, the C# names with their underscores become
 * the keys.
 */
using System;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class Generic_DateTime : NotifyChangedProperty
    {
        /// <summary>
        /// The backing fields are the only state, and value-type defaults apply until a setter
        /// runs: the ids start at 0 and the dates at DateTime.MinValue.
        /// </summary>
        private long _id;
        private long _parent_Id;
        private int _generic_Configuration_Table_Id;
        private int _generic_Configuration_Key_Id;
        private DateTime _value;
        private long _create_Id;
        private DateTime _create_Date;
        private long _amend_Id;
        private DateTime _amend_Date;

        public long Id
        {
            get { return _id; }
            set
            {
                _id = value;
                // The name passed is a string literal that must match the property name exactly,
                // so renaming the property without updating the string leaves listeners waiting on
                // a name that is never raised.
                OnPropertyChanged("Id");
            }
        }

        public long Parent_Id
        {
            get
            {
                return _parent_Id;
            }
            set
            {
                _parent_Id = value;
                OnPropertyChanged("Parent_Id");
            }
        }

        public int Generic_Configuration_Table_Id
        {
            get
            {
                return _generic_Configuration_Table_Id;
            }
            set
            {
                _generic_Configuration_Table_Id = value;
                OnPropertyChanged("Generic_Configuration_Table_Id");
            }
        }

        public int Generic_Configuration_Key_Id
        {
            get
            {
                return _generic_Configuration_Key_Id;
            }
            set
            {
                _generic_Configuration_Key_Id = value;
                OnPropertyChanged("Generic_Configuration_Key_Id");
            }
        }

        /// <summary>
        /// Value is a non-nullable DateTime, so an entry that was never set reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        public long Create_Id
        {
            get
            {
                return _create_Id;
            }
            set
            {
                _create_Id = value;
                OnPropertyChanged("Create_Id");
            }
        }

        public DateTime Create_Date
        {
            get
            {
                return _create_Date;
            }
            set
            {
                _create_Date = value;
                OnPropertyChanged("Create_Date");
            }
        }

        public long Amend_Id
        {
            get
            {
                return _amend_Id;
            }
            set
            {
                _amend_Id = value;
                OnPropertyChanged("Amend_Id");
            }
        }

        public DateTime Amend_Date
        {
            get
            {
                return _amend_Date;
            }
            set
            {
                _amend_Date = value;
                OnPropertyChanged("Amend_Date");
            }
        }
    }
}
