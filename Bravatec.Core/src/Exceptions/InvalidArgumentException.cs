/*
 * Invalid-argument error that reports HTTP 400 Bad Request and can carry the offending argument's
 * name and value.
 */
using System.Net;
using Bravatec.Core.Enums;

namespace Bravatec.Core.Exceptions
{
    public class InvalidArgumentException : BaseException
    {
        public InvalidArgumentException() : this(ExceptionCode.Unknown) { }
        /// <summary>
        /// A null message falls back to "Invalid Argument - {code}". The parameterless constructor
        /// uses code Unknown.
        /// </summary>
        public InvalidArgumentException(ExceptionCode code, string message = null) : base(code, message ?? $"Invalid Argument - {code}") { }
        /// <summary>
        /// This constructor passes message through unchanged, so a null message gets no "Invalid
        /// Argument" fallback here.
        /// </summary>
        public InvalidArgumentException(ExceptionCode code, string argumentName, object argumentValue, string message) : base(code, message)
        {
            ArgumentName = argumentName;
            ArgumentValue = argumentValue;
        }

        /// <summary>
        /// These stay null unless the four-argument constructor is used;
        /// ExceptionDetails.GenerateException never sets them.
        /// </summary>
        public string ArgumentName { get; }
        public object ArgumentValue { get; }

        public override HttpStatusCode StatusCode
        {
            get
            {
                return HttpStatusCode.BadRequest;
            }
        }
    }
}
