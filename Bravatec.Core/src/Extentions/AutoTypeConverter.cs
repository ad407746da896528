using System;

using Newtonsoft.Json;

namespace Bravatec.Core.Extentions
{
    public class AutoTypeConverter: JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // $type is honoured for this value only and must name a type that fits the target;
            // the serializer's setting is put back afterwards.
            TypeNameHandling typeNameHandling = serializer.TypeNameHandling;
            serializer.TypeNameHandling = TypeNameHandling.Auto;

            try
            {
                return serializer.Deserialize(reader, objectType);
            }
            finally
            {
                serializer.TypeNameHandling = typeNameHandling;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
