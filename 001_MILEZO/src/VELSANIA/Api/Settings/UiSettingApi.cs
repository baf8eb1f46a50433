using MILEZO.VELSANIA.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Setting.V1;
using VELSANIA.Common.Api;
using VELSANIA.Common.Http;

namespace MILEZO.VELSANIA.Api.Settings
{
    /// <summary>
    /// Lists are filtered with the farm-scoped parameter type, not a silo activity parameter.
    /// </summary>
    public class UiSettingApi : BaseResourcesApi<UiSettingResponseData, UiSettingRequestData, MILEZO.VELSANIA.Api.Param.GetFarmObjsParam>
    {
        public override string ReqUri { get { return "settings/uis"; } }

        public UiSettingApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }

    }
}
