namespace Bravatec.Core.Extentions
{
    using System;

    using Bravatec.Core.Models.Content;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;


    public class IContentConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(JToken) == objectType || ContentHelper.IsMappable(objectType);
        }

        private Bravatec.Core.Interfaces.Api.Bravatec.IContent GetContentType(JObject obj)
        {
            #region ...Check Params
            if (obj == null || !obj.TryGetValue("contentType", out JToken contentTypeToken))
                return null;
            #endregion
            
            Type myType = ContentHelper.GetTypeFromContentType(obj["contentType"].ToObject<Enums.CosmosDB.ContentType>());

            Interfaces.Api.Bravatec.IContent myObj = (Interfaces.Api.Bravatec.IContent)obj.ToObject(myType);

            return myObj;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
