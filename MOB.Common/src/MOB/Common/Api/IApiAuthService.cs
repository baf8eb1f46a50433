using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace MOB.Common.Api
{
    /// <summary>
    /// Api验证解决方案
    /// </summary>
    /// <remarks>
    /// ## 设计迭代
    /// ### V0.1: 全局拼接Valid参数
    /// 客户端无法覆盖的问题：<br/>
    /// NTLM Header无法推送， 不能发生预授权<br/>
    /// AccessToken在容器为Tomcat 7/8的情况下(不考虑Web.Xml中配置DispatchOptionsRequest), OPTIONS请求无法判断请求权限
    /// 
    /// ### V0.2: 在C#导致问题的请求中插入签名<br/>
    /// Content-Md5,<br/>
    /// Content-DateTime, 请求发生时间距离1970年1月1日0时0分0秒 的秒数,<br/>
    /// Content-Signature: 签名值<br/>
    /// 
    /// 需解决客户端因为侵入式代码注入方案而会被混淆的问题
    /// </remarks>
    public interface IApiAuthService
    {
        /// <summary>
        /// 获取AccessToken的Auth Header, 核心逻辑： <br/>
        /// 1.拼接Auth Header <br/>
        /// 2.检查是否在24小时含预留时间。 如果超过则Refresh<br/>
        /// 3.检查access token的缓存设置，如果需要从Kvs读， 则调用Kvs的服务<br/>
        /// 4.写Kvs, 写本地化<br/>
        /// 5.拼接Auth Header <br/>
        /// </summary>
        /// <returns></returns>
        Task<AuthenticationHeaderValue> GetApiAuthHeaderAsync(CancellationToken token);

        /// <summary>
        /// 拿Access Token
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<AccessTokenData> GetAccessToken(CancellationToken cancellationToken);
        
        /// <summary>
        /// Takes the token currently held, so the caller states which token is being replaced. The
        /// summary above says GetApiAuthHeaderAsync refreshes on its own once the 24-hour window is
        /// passed.
        /// </summary>
        Task<AccessTokenData> RefreshAccessToken(string currentAccessToken, CancellationToken cancellationToken);
    }
}
