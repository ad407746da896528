/*
 * Stores an object's id and type id with a description, content and tag items of type Content, and
 * a list of related objects.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB.ArtificialIntelligence
{
    public class Object
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        public long Object_Id { get; set; }
        public int Object_Type_Id { get; set; }
        public Content Description { get; set; }
        public Content[] Content { get; set; }
        public Content[] Tag { get; set; }
        public Related[] Related { get; set; }
    }
}
