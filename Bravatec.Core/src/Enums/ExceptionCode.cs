/*
 * Error codes shared by every exception type and by ExceptionDetails, numbered 0 to 20 without
 * gaps. Unknown is 0, so an ExceptionCode that is never set reads as Unknown. Member names double
 * as the ExceptionDetails description text.
 */
namespace Bravatec.Core.Enums
{
    public enum ExceptionCode
    {
        Unknown = 0,
        Expired = 1,
        Incomplete = 2,
        Unconfigured = 3,
        Invalid = 4,
        InvalidCredentials = 5,
        Locked = 6,
        Inactive = 7,
        NotSupplied = 8,
        PolicyViolation = 9,
        Mismatch = 10,
        NotFound = 11,
        Forbidden = 12,
        Failure = 13,
        NoData = 14,
        OutOfRange = 15,
        HistoricCredentials = 16,
        Null = 17,
        SupportRequired = 18,
        Unsupported = 19,
        NotImplemeted = 20,
    }
}
