using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

namespace MOB.Common.Http
{
    /// <summary>
    /// EN: HTTP service for making API calls
    /// CN: HTTP 服务，用于发起API请求
    /// </summary>
    public interface IHttpService
    {
        /// <summary>
        /// 发送GET请求
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="queryParams"></param>
        /// <param name="ct"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        [SuppressMessage(
          "Microsoft.Design", 
          "CA1054: Uri parameters should not be strings", 
          Justification = "Uri is too hard to use.")]
        Task<HttpResponseMessage> GetAsync(string uri, Dictionary<string, string> queryParams, CancellationToken ct, HttpConfig config);

        /// <summary>
        /// 发送POST请求
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="content"></param>
        /// <param name="ct"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        [SuppressMessage(
          "Microsoft.Design", 
          "CA1054: Uri parameters should not be strings", 
          Justification = "Uri is too hard to use.")]
        Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, CancellationToken ct, HttpConfig config);

        /// <summary>
        /// 发送PUT请求
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="content"></param>
        /// <param name="ct"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        [SuppressMessage(
          "Microsoft.Design", 
          "CA1054: Uri parameters should not be strings",
          Justification = "Uri is too hard to use.")]
        Task<HttpResponseMessage> PutAsync(string uri, HttpContent content, CancellationToken ct, HttpConfig config);
        /// <summary>
        /// 发送Delete请求
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="queryParams"></param>
        /// <param name="ct"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        [SuppressMessage(
          "Microsoft.Design", 
          "CA1054: Uri parameters should not be strings", 
          Justification = "Uri is too hard to use.")]
        Task<HttpResponseMessage> DeleteAsync(string uri, Dictionary<string, string> queryParams, CancellationToken ct, HttpConfig config);
    }
}
