/*
 * Holds a document's numeric id, its description text and its table id.
 */
namespace Bravatec.Core.Models.Sql.ArtificialIntelligence
{
    public class Document
    {
        public long Id { get; set; }
        public string Description { get; set; }
        public int Table_Id { get; set; }
    }
}
