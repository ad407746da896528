/*
 * Links an object id to a related id with a type id.
 */
namespace Bravatec.Core.Models.Sql.ArtificialIntelligence
{
    public class Related
    {
        public long Id { get; set; }
        public long Related_Id { get; set; }
        public int Type_Id { get; set; }
    }
}
