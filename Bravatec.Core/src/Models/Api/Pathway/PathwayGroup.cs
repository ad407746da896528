/*
 * A pathway group: the Base fields plus an int PathwayId and the IsUserMember flag. Both read as 0
 * or false when absent from the JSON.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class PathwayGroup : Base
    {
        private int _pathwayId;
        [JsonProperty("pathwayId")]
        public int PathwayId
        {
            get { return _pathwayId; }
            set { _pathwayId = value; OnPropertyChanged("PathwayId"); }
        }

        private bool _isUserMember;
        [JsonProperty("isUserMember")]
        public bool IsUserMember
        {
            get { return _isUserMember; }
            set { _isUserMember = value; OnPropertyChanged("IsUserMember"); }
        }
    }
}
