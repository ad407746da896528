/*
 * Folder is 12601; Document, Pdf and Audio follow as 12602 to 12604; Image is set separately.
 */
namespace Bravatec.Core.Enums.Sql
{
    public enum LookupType
    {
        Folder = 12601,
        Document,
        Pdf,
        Audio,
        Image = 12622
    }
}
