namespace Bravatec.Core.Enums.CosmosDB
{
    /// <summary>
    /// Link relations numbered implicitly: Parent 0, Related 1, Child 2, so Parent is the default.
    /// </summary>
    public enum LinkType
    {
        Parent,
        Related,
        Child,
    }
}
