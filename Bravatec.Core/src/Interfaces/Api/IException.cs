/*
 * Read-only view of an exception's HTTP status, related data and ExceptionCode, which
 * BaseException implements.
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Interfaces.Api
{
    public interface IException
    {
        HttpStatusCode StatusCode { get; }
        object Related { get; }
        ExceptionCode Code { get; }
    }
}
