using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace WebAPITestClient.HelperClasses
{
    /// <summary>
    /// JSON text helpers for showing and sending resources.
    /// </summary>
    public static class TextUtils
    {
        private static readonly JsonSerializer s_JsonSerializer = new JsonSerializer { Converters = { new StringEnumConverter() } };

        /// <summary>
        /// The JSON text indented; text that is not JSON comes back unchanged.
        /// </summary>
        public static string ParseToFormatetString(this string text)
        {
            JToken token = TryParse(text);
            return token?.ToString(Formatting.Indented) ?? text;
        }

        /// <summary>
        /// The object as indented JSON, enums by name.
        /// </summary>
        public static string ParseToFormatetString(object value)
        {
            return JToken.FromObject(value, s_JsonSerializer).ToString(Formatting.Indented);
        }

        /// <summary>
        /// The JSON text without whitespace; text that is not JSON comes back unchanged.
        /// </summary>
        public static string MinimizeResource(this string text)
        {
            JToken token = TryParse(text);
            return token?.ToString(Formatting.None) ?? text;
        }

        /// <summary>
        /// The name and id of each object in a summary list (a JSON array of objects with Name and
        /// Guid).
        /// </summary>
        public static List<KeyValuePair<string, Guid>> ExtractObjectReference(string content)
        {
            JArray summaries = TryParse(content) as JArray;
            if (summaries == null)
            {
                return new List<KeyValuePair<string, Guid>>();
            }
            return summaries.OfType<JObject>()
                .Where(x => x["Guid"] != null)
                .Select(x => new KeyValuePair<string, Guid>((string)x["Name"], (Guid)x["Guid"]))
                .ToList();
        }

        private static JToken TryParse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            try
            {
                return JToken.Parse(text);
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }
    }
}
