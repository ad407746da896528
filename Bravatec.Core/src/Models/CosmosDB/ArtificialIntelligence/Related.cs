/*
 * Refers to a related object by its numeric id and type id.
 */
namespace Bravatec.Core.Models.CosmosDB.ArtificialIntelligence
{
    public class Related
    {
        public long Object_Id { get; set; }
        public int Object_Type_Id { get; set; }
    }
}
