/*
 * Pulls updated duck broiler moves for a farm and applies them to the local store, registering
 * "duck/moves" as the resource path with the shared base manager. GetUpdatedData supplies three
 * things: the farm filter, the ToModel converter and a fetch delegate that passes the cancellation
 * token to the API. The after-database callback then deletes removed moves and writes changed ones
 * through the model manager, using the same writable connection.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves
{
	public class DuckBroilerMoveApiManager : BaseResourceApiManager<DuckBroilerMove, DuckBroilerMoveResponseData, DuckBroilerMoveRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
	{
		public DuckBroilerMoveApiManager(DuckBroilerMoveApi api,
										 DuckBroilerMoveManager modelManager,
										 IDatabaseService dbService, 
										 ApplicationSettings appSettings,
										 IDataChangedNotifier dataChangedNotifier)
			: base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/moves")
		{
		}

		/// <inheritdoc />
		public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
		{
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
					// Deletions run before updates on the same writable database handle.
					mModelManager.DeleteLocalData(writableDb, deletedModels);
					mModelManager.UpdateLocalData(writableDb, updatedModels);
				});

		}

		protected override DuckBroilerMove ToModel(DuckBroilerMoveResponseData responseData)
		{
			return responseData.ToModel();
		}

		protected override DuckBroilerMoveRequestData ToApiModel(DuckBroilerMove model)
		{
			return model.ToApiModel();
		}

	}
}
