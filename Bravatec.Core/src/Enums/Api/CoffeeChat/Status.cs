/*
 * Coffee chat states with explicit, non-sequential numbers, so renaming or reordering members
 * changes no value.
 */
namespace Bravatec.Core.Enums.Api.CoffeeChat
{
    public enum Status
    {
        Invited = 13851,
        Accepted = 13758,
        Completed = 13840,
        Cancelled = 13760,
        Rejected = 13759,
        Waiting = 13769,
        Declined = 13826,
        Expired = 13859,
    }
}
