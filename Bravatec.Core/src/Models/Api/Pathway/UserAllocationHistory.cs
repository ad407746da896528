/*
 * Extends Sql.MultiUser with two allocation timestamps, serialized as allocationViewed and
 * allocationUpdated. Both are non-nullable, so absent values read as DateTime.MinValue.
 */
using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class UserAllocationHistory : Sql.MultiUser
    {
        private DateTime _allocationViewed;
        [JsonProperty("allocationViewed")]
        public DateTime AllocationViewed
        {
            get { return _allocationViewed; }
            set { _allocationViewed = value; OnPropertyChanged("AllocationViewed"); }
        }

        private DateTime _allocationUpdated;
        [JsonProperty("allocationUpdated")]
        public DateTime AllocationUpdated
        {
            get { return _allocationUpdated; }
            set { _allocationUpdated = value; OnPropertyChanged("AllocationUpdated"); }
        }
    }
}
