namespace Bravatec.Core.Models.Api.CoffeeChat
{
    /// <summary>
    /// Carries only a note's text, in one plain Value property with no notification.
    /// </summary>
    public class NoteUpdateCreate
    {
        public string Value { get; set; }
    }
}
