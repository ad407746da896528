/*
 * Token exception with code-based defaults. Without a message, Invalid and Expired get fixed token
 * texts, and any other code gives "Token Exception - {code}"; for example, NotFound gives "Token
 * Exception - NotFound". Forbidden maps to 403, and every other code, including Invalid and
 * Expired, maps to 401 Unauthorized.
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions.Api
{
    public class TokenException : BaseException
    {
        public TokenException(ExceptionCode code) 
            :this(
                 code,
                 code == ExceptionCode.Invalid? "Supplied token is invalid" : code == ExceptionCode.Expired ? "Supplied token has expired" : $"Token Exception - {code}"
                 ){ }
        public TokenException(ExceptionCode code, string message) : base(code, message) { }

        public override HttpStatusCode StatusCode 
        { 
            get 
            {
                switch (Code)
                {
                    case ExceptionCode.Forbidden:
                        return HttpStatusCode.Forbidden;
                    default:
                        return HttpStatusCode.Unauthorized;
                }
            } 
        }
    }
}
