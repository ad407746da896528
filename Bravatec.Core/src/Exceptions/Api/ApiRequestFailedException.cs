/*
 * Failed API call exception, always with code Failure and status 400. The message lists the call
 * type, the method, the data object as Json.NET JSON (blank when null) and the callback. For
 * example, POST with "users" begins "Api POST Request Failed for Method 'users'."
 */
using Bravatec.Core.Enums.Api;
using Bravatec.Core.Enums;
using System.Net;
using Newtonsoft.Json;

namespace Bravatec.Core.Exceptions.Api
{
    public class ApiRequestFailedException : BaseException
    {
        public ApiRequestFailedException(string apiMethod, CallType callType, object dataObject = null, string callback = null)
            : base(ExceptionCode.Failure,
                  $"Api {callType} Request Failed for Method '{apiMethod}'."
                    +$"\nData Object: { (dataObject == null ? null : JsonConvert.SerializeObject(dataObject)) }"
                    +$"\nCallback: {callback}"){ }

        public override HttpStatusCode StatusCode
        {
            get
            {
                return HttpStatusCode.BadRequest;
            }
        }
    }
}
