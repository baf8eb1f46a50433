/*
 * Keeps silo disinfections in step between the server API and the local database under the
 * resource path "silos/disinfections". GetUpdatedData builds a farm-scoped request parameter. The
 * base then fetches through the API with the caller's cancellation token and maps each response
 * item with ToModel. It hands the deleted and updated sets to the model manager on one writable
 * unit of work. ToApiModel supplies the opposite direction, for sending local changes.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Api.Silo.Activities.Disinfections;
using MOB.Common.DB;
using Api = MILEZO.MOB.Api.Silo.Activities.Disinfections;
using SiloActivitiesApi = MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections
{
    public class SiloDisinfectionApiManager : BaseResourceApiManager<SiloDisinfection, SiloDisinfectionResponseData,
        SiloDisinfectionRequestData, SiloActivitiesApi.SiloActivityGetObjsParam>
    {
        public SiloDisinfectionApiManager(SiloDisinfectionApi api,
			SiloDisinfectionManager modelManager, IDatabaseService dbService,
			ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "silos/disinfections")
        {
        }

        
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only FarmId is set, so the fetch is narrowed by farm alone.
            var param = new SiloActivitiesApi.SiloActivityGetObjsParam()
            {
                FarmId = farmId,
            };
            // The final callback gets the deleted and updated model sets together with the
            // writable database, so both local writes share one unit of work.
            return GetUpdatedDataAction(ResourceId, farmId, param,
                (x => ToModel(x)),
                (config, p) => mApi.Get(p, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletes are applied before updates within the same unit of work.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <inheritdoc />
        protected override SiloDisinfection ToModel(SiloDisinfectionResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override SiloDisinfectionRequestData ToApiModel(SiloDisinfection model)
        {
            return model.ToApiModel();
        }

    }
}
