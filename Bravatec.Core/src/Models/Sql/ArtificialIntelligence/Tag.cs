/*
 * Holds a weighted tag text keyed by a numeric id.
 */
namespace Bravatec.Core.Models.Sql.ArtificialIntelligence
{
    public class Tag
    {
        public long Id { get; set; }
        public string Text { get; set; }
        public short Weight { get; set; }
    }
}
