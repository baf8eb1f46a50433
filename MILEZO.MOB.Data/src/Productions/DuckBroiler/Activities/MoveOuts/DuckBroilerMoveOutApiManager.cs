/*
 * Syncs duck broiler move-outs for one farm from the server into the local database, passing the
 * "duck/moveouts" resource path to the shared resource API manager base. GetUpdatedData gives the
 * base three things: a farm filter, a converter and a fetch delegate that forwards the
 * cancellation token to the API. The after-database callback takes the deleted and updated models
 * and applies them to the writable database in that order. The two overrides convert between the
 * local model and the API request and response types through extension methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts
{
	public class DuckBroilerMoveOutApiManager : BaseResourceApiManager<DuckBroilerMoveOut, DuckBroilerMoveOutResponseData, DuckBroilerMoveOutRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
	{
		public DuckBroilerMoveOutApiManager(DuckBroilerMoveOutApi api,
											DuckBroilerMoveOutManager modelManager, 
											IDatabaseService dbService, 
											ApplicationSettings appSettings,
											IDataChangedNotifier dataChangedNotifier)
			: base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/moveouts")
		{
		}

		/// <inheritdoc />
		public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
		{
			// The farm id is the only filter set on the request parameter.
			GetObsFarmObjsParam farmParam = new GetObsFarmObjsParam();
			farmParam.FarmId = farmId;
			return GetUpdatedDataAction(
				ResourceId,
				farmId,
				farmParam,
				ToModel,
				(config, param) => mApi.Get(param, config, ct),
				afterDbAction: (deletedModels, updatedModels, writableDb, apiResult) =>
							 {
								 mModelManager.DeleteLocalData(writableDb, deletedModels);
								 mModelManager.UpdateLocalData(writableDb, updatedModels);
							 });

		}

		protected override DuckBroilerMoveOut ToModel(DuckBroilerMoveOutResponseData responseData)
		{
			return responseData.ToModel();
		}

		protected override DuckBroilerMoveOutRequestData ToApiModel(DuckBroilerMoveOut model)
		{
			return model.ToApiModel();
		}

	}
}
