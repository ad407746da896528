/*
 * Pairs an activity text with its date, serialized as activity and activityDate. Each setter
 * notifies with the C# property name.
 */
using Newtonsoft.Json;

using System;

namespace Bravatec.Core.Models.Sql
{
    [Serializable]
    public class UserActivity : NotifyChangedProperty
    {
        #region Properties

        [JsonProperty("activity")]
        public string Activity
        {
            get { return _activity; }
            set
            {
                _activity = value;
                OnPropertyChanged("Activity");
            }
        }

        /// <summary>
        /// Non-nullable: an unset date serializes as DateTime.MinValue.
        /// </summary>
        [JsonProperty("activityDate")]
        public DateTime Activity_Date
        {
            get { return _activityDate; }
            set
            {
                _activityDate = value;
                OnPropertyChanged("Activity_Date");
            }
        }
        #endregion

        #region PrivateProperties

        private string _activity;
        private DateTime _activityDate;
        #endregion
    }
}
