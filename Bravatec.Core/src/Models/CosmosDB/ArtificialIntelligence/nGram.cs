/*
 * Holds an n-gram's text, its appearance count and its weight.
 */
namespace Bravatec.Core.Models.CosmosDB.ArtificialIntelligence
{
    public class nGram
    {
        public string Text { get; set; }
        public short Appearances { get; set; }
        public short Weight { get; set; }
    }
}
