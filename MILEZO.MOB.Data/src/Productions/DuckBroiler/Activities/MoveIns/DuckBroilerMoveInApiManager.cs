/*
 * Syncs duck broiler move-ins between the server resource "duck/moveins" and the local database.
 * GetUpdatedData builds a farm-scoped query and passes it to the shared GetUpdatedDataAction of
 * the base class. That action turns each response item into a local model with ToModel. It then
 * hands the deleted and updated models to a callback that writes them through the model manager.
 * ToApiModel does the reverse mapping for uploads, using the static extension classes of this
 * folder.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns
{
    public class DuckBroilerMoveInApiManager : BaseResourceApiManager<DuckBroilerMoveIn, DuckBroilerMoveInResponseData,
            DuckBroilerMoveInRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public DuckBroilerMoveInApiManager(DuckBroilerMoveInApi api, DuckBroilerMoveInManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/moveins")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam()
            {
                FarmId = farmId
            };
            // The fetch lambda ignores its second argument and captures param and ct, so the
            // request always asks for this farmId and can be cancelled by the caller.
            Task<MilezoEventArgs> task = GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, _) => mApi.Get(param, config, ct), null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates, both inside the writable unit of work
                    // the base action supplies, so they land in the same database session.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
            return task;
        }

        protected override DuckBroilerMoveIn ToModel(DuckBroilerMoveInResponseData responseData)
        {
            return TurkeyMoveInApiModelExtensions.ToModel(responseData);
        }

        protected override DuckBroilerMoveInRequestData ToApiModel(DuckBroilerMoveIn model)
        {
            return TurkeyMoveInRequestDataExtensions.ToApiModel(model);
        }
    }
}
