/*
 * Synchronises silo maintenance entries with the server under the "silos/maintenances" resource.
 * GetUpdatedData pages through the API for one farm, converts each response with the extension
 * ToModel, and applies the result to the local store through SiloMaintenanceManager. ToApiModel
 * supplies the outgoing conversion through the request extension.
 */
using MOB.Common;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;
using System.Threading;
using MOB.Common.DB;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Data.Silos.Activities.Maintenances.Property;
using MILEZO.MOB.Api.Silo.Activities.Maintenances;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances
{
    public class SiloMaintenanceApiManager : BaseResourceApiManager<
													SiloMaintenance, SiloMaintenanceResponseData, 
													SiloMaintenanceRequestData, SiloActivityGetObjsParam>
    {
		public SiloMaintenanceApiManager(
			SiloMaintenanceApi api,
			SiloMaintenanceManager modelManager,
			IDatabaseService dbService,
			ApplicationSettings appSettings,
			IDataChangedNotifier dataChangedNotifier)
			: base(api, modelManager, dbService, appSettings, dataChangedNotifier, "silos/maintenances")
		{
        }

        public Task<MilezoEventArgs> GetUpdatedData(
            string farmId, CancellationToken ct
        )
        {
            // The farm id is both the sync key and the FarmId filter sent with each page request;
            // the token ct only reaches the per-page Get call.
            return GetUpdatedDataAction(
                ResourceId, 
                farmId, 
                new SiloActivityGetObjsParam()
                {
                    FarmId = farmId,
                }, 
                ToModel, 
                (config, page) => { return mApi.Get(page, config, ct); }, 
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates, both on the same writable unit of work
                    // supplied by the base action.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

		protected override SiloMaintenance ToModel(SiloMaintenanceResponseData responseData)
		{
			return responseData.ToModel();
		}

		protected override SiloMaintenanceRequestData ToApiModel(SiloMaintenance model)
		{
			return model.ToApiModel();
		}
	}
}
