/*
 * Lets a content class restrict which content types it accepts and requires it to turn its value
 * into T through Normalize. The Type setter checks each new type against AllowedContentTypes
 * before passing it to the base, so an excluded type throws InvalidTypeException and leaves the
 * stored type as it was; the list itself is left out of JSON.
 */
using System.Collections.Generic;
using Bravatec.Core.Enums.CosmosDB;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Interfaces.Api.Bravatec;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Content
{
    /// <summary>
    /// Content that normalizes its Value to T and accepts only the content types in
    /// AllowedContentTypes; a null list accepts any type.
    /// </summary>
    public abstract class BaseContentNormalized<T> : BaseContent, IContentNormalizeable<T>
    {
        private List<ContentType> _allowedContentTypes;

        [JsonIgnore]
        public List<ContentType> AllowedContentTypes
        {
            get { return _allowedContentTypes; }
            set
            {
                _allowedContentTypes = value;
                OnPropertyChanged("AllowedContentTypes");
            }
        }

        [JsonProperty("contentType", NullValueHandling = NullValueHandling.Include)]
        public override ContentType Type
        {
            get { return base.Type; }
            set
            {
                // The check runs only when Type is set, so changing AllowedContentTypes afterwards
                // does not re-check a type that is already stored.
                if (AllowedContentTypes != null && !AllowedContentTypes.Contains(value))
                {
                    throw new InvalidTypeException(GetType().Name, value.ToString(), "it is not one of the allowed content types");
                }

                base.Type = value;
            }
        }

        public abstract T Normalize();
    }
}
