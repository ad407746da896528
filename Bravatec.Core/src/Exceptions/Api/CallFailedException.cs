/*
 * Exception that always reports 400 Bad Request. The parameterless constructor uses Failure, and
 * without a message the text is generated, e.g. "Exception with code 'Failure' occured".
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions.Api
{
    public class CallFailedException : BaseException
    {
        public CallFailedException() : this(ExceptionCode.Failure) { }
        public CallFailedException(ExceptionCode code) : base(code) { }
        public CallFailedException(ExceptionCode code, string message) : base(code, message) { }

        public override HttpStatusCode StatusCode
        {
            get
            {
                return HttpStatusCode.BadRequest;
            }
        }
    }
}
