/*
 * Keeps locally stored silo fill levels in step with the server for one farm. The constructor
 * passes the shared base class the API client and model manager. GetUpdatedData gives the base's
 * update routine a farm filter, a per-page fetch and a step that applies deletions and updates.
 * The two converters map server data to local models and back.
 */
using MOB.Common;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;
using System.Threading;
using MOB.Common.DB;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Data.Silos.Activities.FillLevels.Property;
using MILEZO.MOB.Api.Silo.Activities.FillLevels;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels
{
    /// <summary>
    /// Syncs fill-level readings with the "silos/filllevels" resource, using the same paging and
    /// apply steps as maintenance jobs.
    /// </summary>
    public class SiloFillLevelApiManager : BaseResourceApiManager<
													SiloFillLevel, SiloFillLevelResponseData, 
													SiloFillLevelRequestData, SiloActivityGetObjsParam>
    {
		/// <summary>
		/// Every dependency goes straight to the base class, and this class declares no fields of
		/// its own.
		/// </summary>
		public SiloFillLevelApiManager(
			SiloFillLevelApi api,
			SiloFillLevelManager modelManager,
			IDatabaseService dbService,
			ApplicationSettings appSettings,
			IDataChangedNotifier dataChangedNotifier)
			: base(api, modelManager, dbService, appSettings, dataChangedNotifier, "silos/filllevels")
		{
        }

        public Task<MilezoEventArgs> GetUpdatedData(
            string farmId, CancellationToken ct
        )
        {
            // The farm id is passed twice, alone and inside the query parameter. The cancellation
            // token reaches only the per-page fetch lambda.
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
                    // Deletions are applied before updates, so a row that comes back in both lists
                    // ends up present with the updated values.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

		/// <summary>
		/// Conversion is left entirely to ToModel on the response data.
		/// </summary>
		protected override SiloFillLevel ToModel(SiloFillLevelResponseData responseData)
		{
			return responseData.ToModel();
		}

		/// <summary>
		/// This is the reverse mapping, from a local model to the request shape sent to the server.
		/// </summary>
		protected override SiloFillLevelRequestData ToApiModel(SiloFillLevel model)
		{
			return model.ToApiModel();
		}
	}
}
