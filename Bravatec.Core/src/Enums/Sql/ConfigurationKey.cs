/*
 * Configuration keys whose numbers are explicit and not in ascending order. Each value comes from
 * its literal, not its position, so members can be inserted or moved without changing any number.
 * The Library comments only group members. ToString returns names exactly as written, underscores
 * included.
 */
namespace Bravatec.Core.Enums.Sql
{
    public enum ConfigurationKey
    {
        UserConfig = 532,
        Favourite = 461,
        AllocationByUserGroup = 716,
        UserLink = 827,
        Tags = 1071,
        // Library ...
        LibraryIconLarge = 1078,
        LibraryIconPreview = 1079,
        LibraryFileView = 1080,
        LibraryFileDownload = 1081,
        Activation = 1083,
        Deactivation = 1084,
        // END Library

        Colour = 1097,
        Accounts_Module_People_Section_Access = 1128,
        Coffee_Chat = 1164,
        Coffee_Chat_Recipient = 1165,
        Coffee_Chat_Date = 1167,
        Coffee_Chat_Status = 1168,
        Coffee_Chat_Location = 1169,
        Coffee_Chat_Decline_Reason = 1244,
        RestauranTrak_Weekly_Note = 1334,
        Allocation_User_To_Object = 1344
    }
}
