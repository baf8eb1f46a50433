/*
 * Fetches cleaning substances for one farm from the server and writes them into the local
 * database. GetUpdatedData wraps the farm id in a request parameter and passes three things to the
 * base GetUpdatedDataAction: a converter, a delegate that calls the API with the configuration it
 * is given, and a callback that applies the result inside a writable unit of work. ToModel and
 * ToApiModel delegate to the extension methods that map between the local and API shapes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using MILEZO.MOB.Api.Masterdata.CleaningSubstances;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances
{
    public class CleaningSubstanceApiManager : BaseResourceApiManager<CleaningSubstance, CleaningSubstanceResponseData, CleaningSubstanceRequestData, GetFarmObjsParam>
    {
        public CleaningSubstanceApiManager(CleaningSubstanceApi api, CleaningSubstanceManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, MILEZO.MOB.Data.Integrity.IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/cleaningsubstances")
        {
        }

        #region Methods
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var args = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };

            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                args,
                ToModel,
                (config, param) =>
                {
                    // ct is captured from GetUpdatedData, so the caller's token reaches the API
                    // request made here.
                    return mApi.Get(param, config, ct);
                },
                null,
                (List<CleaningSubstance> deletedModels, List<CleaningSubstance> updatedModels, DatabaseUnitOfWork writableDb, Api.ApiEventArgs<Api.Data.ResponseDataContainer<CleaningSubstanceResponseData>> apiResult) =>
                {
                    // Deleted models are removed before updated ones are written, and both steps
                    // go through writableDb, the unit of work the base method supplies.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }        

        protected override CleaningSubstance ToModel(CleaningSubstanceResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override CleaningSubstanceRequestData ToApiModel(CleaningSubstance model)
        {
            return model.ToApiModel();
        }
        #endregion
    }
}
