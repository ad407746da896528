/*
 * Content kinds; None is -1, so default(ContentType), which is 0, names no member.
 */
namespace Bravatec.Core.Enums.CosmosDB
{
    public enum ContentType
    {
        None = -1,
        Text = 1,
        Uri = 2,
        Image = 3,
        Video = 4
    }
}
