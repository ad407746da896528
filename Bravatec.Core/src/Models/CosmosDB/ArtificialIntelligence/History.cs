/*
 * Records an operation on a parent item with its own id, serialized as id, and a creation time.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB.ArtificialIntelligence
{
    public class History
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        public string Parent_Id { get; set; }
        public string Operation { get; set; }
        public DateTime Created { get; set; }
    }
}
