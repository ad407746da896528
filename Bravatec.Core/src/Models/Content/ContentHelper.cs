using System;
using System.Collections.Generic;
using Bravatec.Core.Enums.CosmosDB;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Interfaces.Api.Bravatec;

namespace Bravatec.Core.Models.Content
{
    /// <summary>
    /// Maps content types to their content classes.
    /// </summary>
    public static class ContentHelper
    {
        /// <summary>
        /// True for IContent, its implementers, and lists, arrays or enumerables of them.
        /// </summary>
        public static bool IsMappable(Type type)
        {
            if (type == null)
                return false;
            if (typeof(IContent).IsAssignableFrom(type))
                return true;
            if (type.IsArray)
                return IsMappable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericArguments().Length == 1)
            {
                Type item = type.GetGenericArguments()[0];
                return typeof(IEnumerable<>).MakeGenericType(item).IsAssignableFrom(type) && IsMappable(item);
            }
            return false;
        }

        /// <summary>
        /// Image and Video have no content class yet, so they throw like None.
        /// </summary>
        public static Type GetTypeFromContentType(ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.Text:
                    return typeof(TextContent);
                case ContentType.Uri:
                    return typeof(UriContent);
                default:
                    throw new InvalidTypeException(nameof(IContent), contentType.ToString(), "it has no content class");
            }
        }
    }
}
