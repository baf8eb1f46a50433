using Newtonsoft.Json;

namespace MOB.Common.Json
{
    /// <summary>
    /// The JSON serializer of the API calls: request bodies are written and response bodies read
    /// with the same settings.
    /// </summary>
    public static class JsonHelper
    {
        private static readonly JsonSerializerSettings mSettings = new JsonSerializerSettings();

        /// <summary>
        /// Indented output when isVerbose is set, so that logged bodies are readable.
        /// </summary>
        public static string Serialize(object data, bool isVerbose)
        {
            return JsonConvert.SerializeObject(data, isVerbose ? Formatting.Indented : Formatting.None, mSettings);
        }

        /// <summary>
        /// Reads one value from the reader; an empty body gives default(T).
        /// </summary>
        public static T DeserializeStream<T>(JsonReader reader)
        {
            return JsonSerializer.Create(mSettings).Deserialize<T>(reader);
        }
    }
}
