/*
 * Specializes BaseResourcesApi for notes under broiler/notes, with the V1 note contracts,
 * DailyInputGetObjsParam as the query type and no Version assignment.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Note;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Notes
{
    public class ChickenBroilerNoteApi : BaseResourcesApi<ChickenBroilerNoteResponseData, ChickenBroilerNoteRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri => "broiler/notes";

        public ChickenBroilerNoteApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
