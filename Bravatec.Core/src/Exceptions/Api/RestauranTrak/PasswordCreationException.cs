/*
 * RestauranTrak exception carrying an ExceptionCode. StatusCode is 400 Bad Request for every code,
 * and without a message BaseException's generated text is used.
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions.Api.RestauranTrak
{
    public class PasswordCreationException : BaseException
    {
        public PasswordCreationException(ExceptionCode code) : base(code) { }
        public PasswordCreationException(ExceptionCode code, string message) : base(code, message) { }

        public override HttpStatusCode StatusCode
        {
            get
            {
                return HttpStatusCode.BadRequest;
            }
        }
    }
}
