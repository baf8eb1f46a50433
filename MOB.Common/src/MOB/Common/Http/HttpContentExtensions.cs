/*
 * Deserializes an HttpContent body by streaming it through a JsonTextReader into
 * JsonHelper.DeserializeStream, rather than reading it as a string first. Cancellation is checked
 * before the stream is requested and again once it is open; the token is not passed to the read
 * itself. The readers and the stream are disposed in reverse order when done.
 */
using System;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.IO;
using Newtonsoft.Json;

namespace MOB.Common.Http
{
    public static class HttpContentExtensions
    {
        public static async Task<T> ReadAs<T>(this HttpContent content, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();

            using (var contentStream = await content.ReadAsStreamAsync())
            {
                using (var streamReader = new StreamReader(contentStream))
                {
                    using (var jsonReader = new JsonTextReader(streamReader))
                    {
                        ct.ThrowIfCancellationRequested();
                        return Json.JsonHelper.DeserializeStream<T>(jsonReader);
                    }
                }
            }
        }
    }
}
