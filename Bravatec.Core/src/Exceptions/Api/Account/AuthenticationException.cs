/*
 * Account exception carrying an ExceptionCode. StatusCode is 403 Forbidden for every code, and
 * without a message BaseException's generated text is used.
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions.Api.Account
{
    public class AuthenticationException : BaseException
    {
        public AuthenticationException(ExceptionCode code) : base(code) { }
        public AuthenticationException(ExceptionCode code, string message) : base(code, message) { }

        public override HttpStatusCode StatusCode
        {
            get
            {
                return HttpStatusCode.Forbidden;
            }
        }
    }
}
