/*
 * Describes one weighted text item with its n-grams, type and key phrases; Weight is optional.
 */
namespace Bravatec.Core.Models.CosmosDB.ArtificialIntelligence
{
    public class Content
    {
        public string Text { get; set; }
        public nGram[] nGrams { get; set; }
        public string Type { get; set; }
        public string[] Keyphrase { get; set; }
        public short? Weight { get; set; }
    }
}
