/*
 * Lets Json.NET read and write Guid? values: a JSON null, an empty string or a whitespace-only
 * string reads as null, any other text is parsed as a Guid, and a null value is written as JSON
 * null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer
{
    public class NullableGuidConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Guid?);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            string s = token.ToObject<string>();

            if (token.Type == JTokenType.Null)
                return null;

            // Text that is not a valid Guid makes Guid.Parse throw a FormatException.
            return string.IsNullOrWhiteSpace(s) ? (Guid?)null : Guid.Parse(s);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (Equals(value, null))
            {
                writer.WriteNull();
                return;
            }
            writer.WriteValue(value);
        }
    }
}
