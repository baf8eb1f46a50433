/*
 * Sends notification registration and unregistration for a device. Each call passes its data to
 * ExecutePostWithoutResponse with its own explicit path and returns the resulting
 * ApiEventArgs<string>.
 */
namespace MILEZO.MOB.Api.Notifications
{
    using global::MOB.Common.Api;
    using global::MOB.Common.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public class NotificationApi : BaseMilezoApi
    {
        public override string ReqUri => "notifications/register";

        public NotificationApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }

        public Task<ApiEventArgs<string>> Register(RegisterRequestData data, HttpConfig config, CancellationToken ct)
            => ExecutePostWithoutResponse("notifications/register", data, config, ct);

        /// <summary>
        /// Unregister names its own path and does not use ReqUri, which matches only the register
        /// path.
        /// </summary>
        public Task<ApiEventArgs<string>> Unregister(UnregisterRequestData data, HttpConfig config, CancellationToken ct)
            => ExecutePostWithoutResponse("notifications/unregister", data, config, ct);
    }
}
