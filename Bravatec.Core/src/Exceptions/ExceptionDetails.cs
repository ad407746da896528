/*
 * Serializable error payload carrying an ExceptionCode, an optional message and data, and an
 * exception type name, which can be turned back into an exception. GenerateException resolves Type
 * by name and builds the exception through a (code) or (code, message) constructor. When the
 * result is a BaseException, it attaches Data as Related. When Type is blank, cannot be resolved
 * or is not an Exception subclass, a plain Exception without a code is returned.
 */
using Bravatec.Core.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravatec.Core.Exceptions
{
    public class ExceptionDetails
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Include)]
        public ExceptionCode Code { get; set; }
        [JsonProperty("description", NullValueHandling = NullValueHandling.Include)]
        public string Description { get { return Enum.GetName(typeof(ExceptionCode), Code); } }
        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public object Data { get; set; }
        [JsonProperty("message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }
        [JsonProperty("type", NullValueHandling = NullValueHandling.Include)]
        public string Type { get; set; }

        public Exception GenerateException()
        {
            Exception exception = new Exception();
            
            if (!String.IsNullOrWhiteSpace(this.Type))
            {
                // Type.GetType returns null for a name it cannot resolve, so the plain Exception
                // created above is kept.
                var exceptionType = System.Type.GetType(this.Type.Trim());
                if (exceptionType != null && exceptionType.IsSubclassOf(typeof(Exception)))
                {
                    List<object> objects = new List<object>();

                    if (exceptionType.IsSubclassOf(typeof(Exception)))
                    {
                        // Constructor arguments are (code) or (code, message); optional parameters
                        // left out take their defaults. The target type needs a matching
                        // constructor, otherwise Activator throws MissingMethodException.
                        objects.Add(this.Code);
                        if (!String.IsNullOrWhiteSpace(this.Message))
                        {
                            objects.Add(this.Message);
                        }
                    }

                    exception = (Exception)Activator.CreateInstance(exceptionType, BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance | BindingFlags.OptionalParamBinding, null, objects.ToArray(), null);

                    if (Data != null && exception is BaseException)
                    {
                        ((BaseException)exception).Related = Data;
                    }
                }
            }

            return exception;
        }
        
    }
}
