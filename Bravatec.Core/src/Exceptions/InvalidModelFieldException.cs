/*
 * Exception for a model field that cannot be set, always with code Invalid and status 400. For
 * example, (typeof(User), "Age", "it is negative") gives "Cannot set 'Age' in 'User' because it is
 * negative".
 */
using Bravatec.Core.Enums;
using System;
using System.Net;

namespace Bravatec.Core.Exceptions
{
    public class InvalidModelFieldException : BaseException
    {
        public InvalidModelFieldException(Type model, string field, string reason) : base(ExceptionCode.Invalid, $"Cannot set '{field}' in '{model.Name}' because {reason}")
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
