/*
 * Data exception whose status depends on its code: NoData and NotFound give 404, and any other
 * code gives 400. The one-argument constructor always uses "No data has been sent", even for codes
 * such as Invalid.
 */
using Bravatec.Core.Enums;
using System.Net;

namespace Bravatec.Core.Exceptions.Api
{
    public class DataException : BaseException
    {
        public DataException(ExceptionCode code) : this(code, "No data has been sent") { }
        public DataException(ExceptionCode code, string message) : base(code, message) { }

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
