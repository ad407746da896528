/*
 * Lookup sort orders; default(LookupSortByType) is 0, which names no member.
 */
namespace Bravatec.Core.Enums.Sql
{
    public enum LookupSortByType
    {
        Default = 1,
        Popularity = 2
    }
}
