/*
 * Syncs house-empty records between the "turkey/houseempties" server resource and the local
 * database via the base resource manager. GetUpdatedData queries by farm id and supplies callbacks
 * that map responses, fetch from the API with the caller's cancellation token, and, given a
 * writable database, delete removed records before writing updated ones; the third callback is
 * left null. Conversions in both directions use the extension mappers.
 */
using System.Threading.Tasks;
using System.Threading;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty
{
    public class TurkeyBroilerHouseEmptyApiManager : BaseResourceApiManager<TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyResponseData, TurkeyBroilerHouseEmptyRequestData, Api.Param.GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public TurkeyBroilerHouseEmptyApiManager(TurkeyBroilerHouseEmptyApi api, TurkeyBroilerHouseEmptyManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/houseempties")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new Api.Param.GetObsFarmObjsParam()
            {
                FarmId = farmId,
            };

            return GetUpdatedDataAction(ResourceId, farmId, param,
                (responseData) =>
                {
                    return ToModel(responseData);
                },
                (config, param2) =>
                {
                   return mApi.Get(param2, config, ct);
                },
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Both steps use the same writable database handle, with deletions applied
                    // first.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override TurkeyBroilerHouseEmpty ToModel(TurkeyBroilerHouseEmptyResponseData responseData)
        {
            // Uses extension syntax; the call resolves to
            // TurkeyHouseEmptyResponseDataExtensions.ToModel.
            return responseData.ToModel();
        }

        protected override TurkeyBroilerHouseEmptyRequestData ToApiModel(TurkeyBroilerHouseEmpty model)
        {
            return model.ToApiModel();
        }

    }
}
