/*
 * A request body that pairs a folder id with the id it is allocated to, written as folderId and
 * allocatedToId. Both are longs and stay 0 if unset.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class AllocationRequest : NotifyChangedProperty
    {
        private long _folderId;
        [JsonProperty("folderId")]
        public long FolderId
        {
            get { return _folderId; }
            set { _folderId = value; OnPropertyChanged("FolderId"); }
        }

        private long _allocatedToId;
        [JsonProperty("allocatedToId")]
        public long AllocatedToId
        {
            get { return _allocatedToId; }
            set { _allocatedToId = value; OnPropertyChanged("AllocatedToId"); }
        }
    }
}
