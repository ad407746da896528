/*
 * Reads JSON content into IContent implementations, chosen by each object's "contentType" field,
 * and returns raw JToken targets unchanged. A JSON array yields a List<IContent> of the items that
 * resolve and drops the rest. A single object yields one item or null. CanWrite is false, so the
 * serializer writes values itself and WriteJson is not used.
 */
namespace Bravatec.Core.Extentions
{
    using System;
    using System.Collections.Generic;

    using Bravatec.Core.Models.Content;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;


    public class IContentConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Claims JToken itself and any type ContentHelper reports as mappable.
            return typeof(JToken) == objectType || ContentHelper.IsMappable(objectType);
        }

        private Bravatec.Core.Interfaces.Api.Bravatec.IContent GetContentType(JObject obj)
        {
            #region ...Check Params
            // Returns null when the token is not an object, for example when the "as JObject" cast
            // gave null, or when it has no contentType.
            if (obj == null || !obj.TryGetValue("contentType", out JToken contentTypeToken))
                return null;
            #endregion
            
            // The field is read as a ContentType enum, and ContentHelper maps it to a concrete
            // type. The whole object is then converted to that type.
            Type myType = ContentHelper.GetTypeFromContentType(obj["contentType"].ToObject<Enums.CosmosDB.ContentType>());

            return (Interfaces.Api.Bravatec.IContent)obj.ToObject(myType);
        }

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null is returned as null before any token is loaded.
            if (reader.TokenType == JsonToken.Null)
                return null;

            JToken token = JToken.Load(reader);
            if (typeof(JToken) == objectType)
                return token;

            if (token is JArray array)
            {
                List<Interfaces.Api.Bravatec.IContent> parts = new List<Interfaces.Api.Bravatec.IContent>();
                // Array items that are not objects or lack contentType are skipped, so ["x",
                // {"contentType": ...}] gives a one-element list.
                foreach (JToken item in array)
                {
                    Interfaces.Api.Bravatec.IContent part = GetContentType(item as JObject);
                    if (part != null)
                        parts.Add(part);
                }
                return parts;
            }

            return GetContentType(token as JObject);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
