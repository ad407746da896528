using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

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
            // $type is honoured for this value only, and its own type must fit the target; the
            // serializer's settings are put back afterwards.
            TypeNameHandling typeNameHandling = serializer.TypeNameHandling;
            ISerializationBinder binder = serializer.SerializationBinder;
            serializer.TypeNameHandling = TypeNameHandling.Auto;
            serializer.SerializationBinder = new TargetTypeBinder(binder, objectType);

            try
            {
                return serializer.Deserialize(reader);
            }
            finally
            {
                serializer.TypeNameHandling = typeNameHandling;
                serializer.SerializationBinder = binder;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }

        /// <summary>
        /// Resolves names through the serializer's binder. The first name read is the value's own
        /// and must be assignable to the target type; the serializer itself checks the names inside
        /// it against their members' types.
        /// </summary>
        private class TargetTypeBinder : ISerializationBinder
        {
            private readonly ISerializationBinder _binder;
            private Type _targetType;

            public TargetTypeBinder(ISerializationBinder binder, Type targetType)
            {
                _binder = binder;
                _targetType = targetType;
            }

            public Type BindToType(string assemblyName, string typeName)
            {
                Type type = _binder.BindToType(assemblyName, typeName);
                if (_targetType != null && !_targetType.IsAssignableFrom(type))
                {
                    throw new JsonSerializationException($"Type '{type}' is not assignable to '{_targetType}'.");
                }

                _targetType = null;
                return type;
            }

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                _binder.BindToName(serializedType, out assemblyName, out typeName);
            }
        }
    }
}
