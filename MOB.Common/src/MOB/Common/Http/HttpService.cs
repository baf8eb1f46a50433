using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.Util;

namespace MOB.Common.Http
{
    /// <summary>
    /// Sends the API requests: the address is the config's ServerUrl followed by the relative uri
    /// and the query parameters; the request carries the config's Accept, Authorization and default
    /// headers, asks for gzip when IsCompressed is set, and is cancelled after Timeout seconds.
    /// The response is returned whatever its status code.
    /// </summary>
    public class HttpService : IHttpService
    {
        private readonly HttpClient mCompressedClient;
        private readonly HttpClient mPlainClient;

        public HttpService()
        {
            mCompressedClient = CreateClient(DecompressionMethods.GZip | DecompressionMethods.Deflate);
            mPlainClient = CreateClient(DecompressionMethods.None);
        }

        public Task<HttpResponseMessage> GetAsync(string uri, Dictionary<string, string> queryParams, CancellationToken ct, HttpConfig config)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Get, BuildUri(config, uri, queryParams)), ct, config);
        }

        public Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, CancellationToken ct, HttpConfig config)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Post, BuildUri(config, uri, null)) { Content = content }, ct, config);
        }

        public Task<HttpResponseMessage> PutAsync(string uri, HttpContent content, CancellationToken ct, HttpConfig config)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Put, BuildUri(config, uri, null)) { Content = content }, ct, config);
        }

        public Task<HttpResponseMessage> DeleteAsync(string uri, Dictionary<string, string> queryParams, CancellationToken ct, HttpConfig config)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Delete, BuildUri(config, uri, queryParams)), ct, config);
        }

        private static HttpClient CreateClient(DecompressionMethods decompression)
        {
            var handler = new HttpClientHandler() { AutomaticDecompression = decompression };
            // The timeout of each request comes from its config.
            return new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan };
        }

        /// <summary>
        /// An absolute uri is used as it is. Otherwise ServerUrl and uri are joined with one slash,
        /// e.g. "https://host/" and "farms/members" give "https://host/farms/members".
        /// </summary>
        private static Uri BuildUri(HttpConfig config, string uri, Dictionary<string, string> queryParams)
        {
            string url;
            if (Uri.IsWellFormedUriString(uri, UriKind.Absolute))
            {
                url = uri;
            }
            else
            {
                url = config.ServerUrl.TrimEnd('/') + "/" + (uri ?? string.Empty).TrimStart('/');
            }

            if (queryParams != null && queryParams.Count > 0)
            {
                string query = string.Join("&", queryParams.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
                url += (url.Contains("?") ? "&" : "?") + query;
            }

            return new Uri(url);
        }

        private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken ct, HttpConfig config)
        {
            foreach (var accept in config.HeaderAccept)
            {
                request.Headers.Accept.Add(accept);
            }

            if (config.NeedAuthentication && config.AuthHeader != null)
            {
                request.Headers.Authorization = config.AuthHeader;
            }

            foreach (var header in config.GetDefaultHeaderCopy())
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            if (config.IsVerbose)
            {
                D.LogD("[HTTP] {0} {1}", request.Method, request.RequestUri);
            }

            HttpClient client = config.IsCompressed ? mCompressedClient : mPlainClient;
            using (var timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(ct))
            {
                // Running out of time cancels the request with a TaskCanceledException while ct
                // itself stays uncancelled, which callers report as a timeout.
                timeoutCts.CancelAfter(TimeSpan.FromSeconds(config.Timeout));
                HttpResponseMessage response = await client.SendAsync(request, timeoutCts.Token).ConfigureAwait(false);

                if (config.IsVerbose)
                {
                    D.LogD("[HTTP] {0} {1}: {2}", request.Method, request.RequestUri, (int)response.StatusCode);
                }
                return response;
            }
        }
    }
}
