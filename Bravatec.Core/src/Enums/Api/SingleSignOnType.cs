/*
 * Sign-on kinds numbered 0 to 3; None is 0 and therefore the default.
 */
namespace Bravatec.Core.Enums.Api
{
    public enum SingleSignOnType
    {
        None,
        Fourth,
        RewardGateway,
        Token
    }
}
