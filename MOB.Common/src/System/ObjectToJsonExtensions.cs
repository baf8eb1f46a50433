using Newtonsoft.Json;

namespace System
{
    /// <summary>
    /// Turns objects into JSON text and back, e.g. to keep them in saved state.
    /// </summary>
    public static class ObjectToJsonExtensions
    {
        public static string Serialize(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// A null or empty text gives default(T).
        /// </summary>
        public static T Deserialize<T>(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}
