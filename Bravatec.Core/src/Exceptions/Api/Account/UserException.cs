/*
 * User exception whose HTTP status follows its code. NotFound gives 404, and every other code,
 * including Invalid, gives 400 Bad Request. Without a message, BaseException's generated text is
 * used.
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions.Api.Account
{
    public class UserException : BaseException
    {
        public UserException(ExceptionCode code) : base(code) { }
        public UserException(ExceptionCode code, string message) : base(code, message) { }

        public override HttpStatusCode StatusCode
        {
            get
            {
                switch (Code) 
                {
                    case ExceptionCode.NotFound:
                        return HttpStatusCode.NotFound;
                    default:
                        return HttpStatusCode.BadRequest;
                }
            }
        }
    }
}
