/*
 * Holds a text entry with its weight and type id, keyed by a numeric id.
 */
namespace Bravatec.Core.Models.Sql.ArtificialIntelligence
{
    public class Content
    {
        public long Id { get; set; }
        public string Text { get; set; }
        public short Weight { get; set; }
        public int Type_Id { get; set; }
    }
}
