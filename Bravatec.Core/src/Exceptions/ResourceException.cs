/*
 * Resource exception whose status depends on its code: NoData and NotFound give 404, and any other
 * code gives 400. The one-argument constructor always uses "Resource not found", even for codes
 * such as Invalid.
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions
{
    public class ResourceException : BaseException
    {
        public ResourceException(ExceptionCode code) : this(code, "Resource not found") { }
        public ResourceException(ExceptionCode code, string message) : base(code, message) { }

        public override HttpStatusCode StatusCode
        {
            get
            {
                switch (Code)
                {
                    case ExceptionCode.NoData:
                    case ExceptionCode.NotFound:
                        return HttpStatusCode.NotFound;
                    default:
                        return HttpStatusCode.BadRequest;
                }
            }
        }
    }
}
