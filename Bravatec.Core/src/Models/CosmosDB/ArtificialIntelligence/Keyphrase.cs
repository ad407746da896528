/*
 * Stores a list of phrases under an id, serialized as id, with its creation time.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB.ArtificialIntelligence
{
    public class Keyphrase
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        public string [] Phrases { get; set; }
        public DateTime Created { get; set; }
    }
}
