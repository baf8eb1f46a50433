/*
 * Downloads the farm members of one organization through the base update routine, converting each
 * response with ToModel, while uploads use ToApiModel. It passes null as the model manager and
 * uses the resource string "farms/members", which is the same one FarmMemberManager sets.
 */
using MILEZO.MOB.Api.Farm.Members;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Farms.Members
{
    public class FarmMemberApiManager : BaseResourceApiManager<FarmMember, FarmMemberResponseData, FarmMemberRequestData, FarmMemberGetObjsParam>
    {
        public FarmMemberApiManager(FarmMemberApi api, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, null, dbService, appSettings, dataChangedNotifier, "farms/members") { }

        public Task<MilezoEventArgs> GetUpdatedData(string orgId, CancellationToken ct)
        {
            FarmMemberGetObjsParam getObjsParam = new FarmMemberGetObjsParam { OrgId = orgId };
            // Returns the base task directly without awaiting it; the remaining base parameters
            // take their defaults.
            return GetUpdatedDataAction(ResourceId, orgId, getObjsParam, ToModel, (config, param) => mApi.Get(param, config, ct));
        }
        protected override FarmMember ToModel(FarmMemberResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override FarmMemberRequestData ToApiModel(FarmMember model)
        {
            return model.ToApiModel();
        }

    }
}
