/*
 * Library views numbered from Explore = 1 up to Administration = 6; 0 names none.
 */
namespace Bravatec.Core.Enums.Api.Library
{
    public enum ViewType
    {
        Explore = 1,
        Uploads,
        Shared,
        Favourites,
        Detailed,
        Administration,
    }
}
