/*
 * Abstract root of the exceptions, holding an ExceptionCode, a settable Related payload and a
 * StatusCode that each subclass chooses. Without a message the text is generated, e.g. Locked
 * gives "Exception with code 'Locked' occured".
 */
using System;
using Bravatec.Core.Enums;
using Bravatec.Core.Interfaces.Api;
using System.Net;

namespace Bravatec.Core.Exceptions
{
    public abstract class BaseException: Exception, IException
    {
        public BaseException(ExceptionCode code) : this(code, $"Exception with code '{code}' occured") { }
        public BaseException(ExceptionCode code, string message) : base(message)
		 {
            Code = code;
        }

        public abstract HttpStatusCode StatusCode { get; }
        public object Related { get; set; }
        public ExceptionCode Code { get; set; }
    }
}
