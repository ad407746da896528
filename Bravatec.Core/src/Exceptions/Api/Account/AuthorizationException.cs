/*
 * Account exception carrying an ExceptionCode. StatusCode is 401 Unauthorized for every code, and
 * without a message BaseException's generated text is used.
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions.Api.Account
{
    public class AuthorizationException : BaseException
    {
        public AuthorizationException(ExceptionCode code) : base(code) { }
        public AuthorizationException(ExceptionCode code, string message) : base(code, message) { }

        public override HttpStatusCode StatusCode
        {
            get
            {
                return HttpStatusCode.Unauthorized;
            }
        }
    }
}
