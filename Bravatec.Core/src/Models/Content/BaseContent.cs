/*
 * Models one piece of message content as an id, a content type, a description and a free-form
 * value, and reports each change through OnPropertyChanged. TextContent and UriContent set their
 * allowed types and Type in the constructor, and turn Value into a typed result through Normalize.
 */
using System;
using System.Collections.Generic;
using Bravatec.Core.Enums.CosmosDB;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Interfaces.Api.Bravatec;
using Bravatec.Core.Models.CosmosDB;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Content
{
    public class BaseContent : NotifyChangedProperty , IContent
    {
        private Guid _id = Guid.NewGuid();
        [JsonProperty("id")]
        public virtual Guid Id
        {
            get { return _id; }
            set
            {
                // Guid.Empty is refused with an exception, so an id can be replaced but never
                // cleared; a new object already holds a random Guid from the field initializer.
                if (value == Guid.Empty)
                {
                    throw new NullReferenceException("Guid must not be null");
                }

                _id = value;
                OnPropertyChanged("Id");
            }
        }

        [JsonIgnore]
        protected ContentType? _type;
        [JsonProperty("contentType", NullValueHandling = NullValueHandling.Include)]
        public virtual ContentType Type
        {
            get
            {
                // The type has no default, so reading Type before it is set throws; serializing
                // the object before then fails for the same reason.
                if (!_type.HasValue)
                {
                    throw new NullReferenceException("Content Type cannot be null!");
                }
                return _type.Value;
            }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        private string _description = "";

        [JsonProperty("description")]
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        private object _value;

        [JsonProperty("value", NullValueHandling = NullValueHandling.Include)]
        public virtual object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        public virtual void Process()
        {
            
        }
    }


    public class TextContent : BaseContentNormalized<string>
    {
        public TextContent()
        {
            AllowedContentTypes = new List<ContentType>() {ContentType.Text};
            Type = ContentType.Text;
        }
        
        public override string Normalize()
        {
            // Throws if Value is null; otherwise returns the value's ToString text.
            return Value.ToString();
        }
    }

    public class UriContent : BaseContentNormalized<Uri>
    {
        public UriContent()
        {
            AllowedContentTypes = new List<ContentType>() { ContentType.Uri };
            Type = ContentType.Uri;
        }

        public override Uri Normalize()
        {
            // Value's text must be an absolute URI, since the Uri(string) constructor throws
            // UriFormatException on relative or malformed text.
            return new Uri(Value.ToString());
        }
    }
}
