/*
 * Binds turkey note records to the path turkey/notes with DailyInputGetObjsParam filters; it sets
 * no Version, so the BaseResourcesApi value is used.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes
{
    public class TurkeyBroilerNoteApi : BaseResourcesApi<TurkeyBroilerNoteResponseData, TurkeyBroilerNoteRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri => "turkey/notes";

        public TurkeyBroilerNoteApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
