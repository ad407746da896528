/*
 * Coffee chat views numbered 1 to 9; default(ViewTypes) is 0, which names no member.
 */
namespace Bravatec.Core.Enums.Api.CoffeeChat
{
    public enum ViewTypes
    {
        Recipient = 1,
        Invited = 2,
        Pending = 3,
        Upcoming = 4,
        DetailedView = 5,
        PermissionCheck = 6,
        Administration = 7,
        Topics = 8,
        Archived = 9,
    }
}
