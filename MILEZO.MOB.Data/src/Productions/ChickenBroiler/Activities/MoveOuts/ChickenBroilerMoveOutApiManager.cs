/*
 * Syncs broiler move-outs between the server API and the local database under the
 * "broiler/moveouts" resource. GetUpdatedData hands the base class a farm-scoped parameter, a
 * delegate that fetches from the API, the ToModel converter and a callback that applies deleted
 * and updated models to the writable database. ToModel and ToApiModel only forward to the
 * extension methods, which keeps the field mapping in one place.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts
{
	public class ChickenBroilerMoveOutApiManager : BaseResourceApiManager<ChickenBroilerMoveOut,
					ChickenBroilerMoveOutResponseData,
					ChickenBroilerMoveOutRequestData,
					GetObsFarmObjsParam>, IFarmSyncApiManager
	{
		public ChickenBroilerMoveOutApiManager(ChickenBroilerMoveOutApi api, ChickenBroilerMoveOutManager modelManager,
											IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
			: base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/moveouts")
		{
		}

		public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
		{
			var param = new GetObsFarmObjsParam()
			{
				FarmId = farmId
			};

			// The null argument stands in one of the base method's delegate slots; the last
			// delegate receives the models already split into deleted and updated lists.
			return this.GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
				(config, p) =>
				{
					// The caller's cancellation token is captured here, so cancelling
					// GetUpdatedData also cancels the API request.
					return mApi.Get(p, config, ct);
				},
				null,
				(deletedModels, updatedModels, writableDb, apiResult) =>
				{
					// Delete local all local data that should have been deleted (because of missed events) and insert all new records which were missed.
					mModelManager.DeleteLocalData(writableDb, deletedModels);
					// Deletions run before updates, and both use the same writable unit of work.
					mModelManager.UpdateLocalData(writableDb, updatedModels);
				});
		}

		protected override ChickenBroilerMoveOut ToModel(ChickenBroilerMoveOutResponseData responseData)
		{
			return responseData.ToModel();
		}

		protected override ChickenBroilerMoveOutRequestData ToApiModel(ChickenBroilerMoveOut model)
		{
			return model.ToApiModel();
		}
	}
}
