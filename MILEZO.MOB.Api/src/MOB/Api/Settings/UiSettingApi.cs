/*
 * Binds the settings/uis path to BaseResourcesApi and queries with GetFarmObjsParam, written with
 * its full namespace. All request behavior comes from the base class.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Setting.V1;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Settings
{
    public class UiSettingApi : BaseResourcesApi<UiSettingResponseData, UiSettingRequestData, MILEZO.MOB.Api.Param.GetFarmObjsParam>
    {
        public override string ReqUri { get { return "settings/uis"; } }

        public UiSettingApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }

    }
}
