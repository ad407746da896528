/*
 * Exception always with code Invalid and status 400. The arguments are (typeName, attemptedType,
 * reason), but the message names attemptedType first: ("Shape", "Text", "it is sealed") gives
 * "Type 'Text' is not valid for type 'Shape' because it is sealed".
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions
{
    public class InvalidTypeException : BaseException
    {
        public InvalidTypeException(string typeName, string attemptedType, string reason) : base(ExceptionCode.Invalid, $"Type '{attemptedType}' is not valid for type '{typeName}' because {reason}")
        {

        }

        public override HttpStatusCode StatusCode
        {
            get
            {
                return HttpStatusCode.BadRequest;
            }
        }
    }
}
