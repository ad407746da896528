/*
 * Kinds of HTTP call; ApiRequestFailedException prints the member name in its message.
 */
namespace Bravatec.Core.Enums.Api
{
    public enum CallType
    {
        GET,
        POST,
        PATCH,
        DELETE,
        PUT,
        OPTION,
        Unknown
    }
}
