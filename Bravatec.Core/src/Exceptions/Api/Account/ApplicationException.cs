/*
 * Account exception carrying an ExceptionCode. StatusCode is 403 Forbidden whatever the code, and
 * the one-argument constructor uses BaseException's generated message.
 */
using Bravatec.Core.Enums;
using System;
using System.Net;

namespace Bravatec.Core.Exceptions.Api.Account
{
    public class ApplicationException : BaseException
    {
        public ApplicationException(ExceptionCode code) : base(code) { }
        public ApplicationException(ExceptionCode code, string message) : base(code, message) { }

        public override HttpStatusCode StatusCode
        {
            get
            {
                return HttpStatusCode.Forbidden;
            }
        }
    }
}
