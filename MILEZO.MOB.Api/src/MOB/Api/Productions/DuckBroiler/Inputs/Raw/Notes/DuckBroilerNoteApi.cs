/*
 * Binds the duck notes resource to the generic client, using the daily-input query parameter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Notes
{
    public class DuckBroilerNoteApi : BaseResourcesApi<
        DuckBroilerNoteResponseData,
        DuckBroilerNoteRequestData,
        DailyInputGetObjsParam>
    {
        public override string ReqUri => "duck/notes";

        /// <summary>
        /// Sets no Version, so the base default applies, which fits the V1 note interfaces its data
        /// types use.
        /// </summary>
        public DuckBroilerNoteApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
