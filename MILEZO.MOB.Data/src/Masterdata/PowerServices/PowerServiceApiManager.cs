/*
 * Pulls PowerService changes for one farm from the server and applies them to the local database.
 * GetUpdatedData hands GetUpdatedDataAction the resource id, a GetObsFarmObjsParam request, the
 * ToModel converter and an API fetch delegate. It also passes a callback that writes the resulting
 * deleted and updated models through PowerServiceManager. ToModel and ToApiModel delegate to the
 * response and request extension methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Masterdata.PowerServices;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Masterdata.PowerServices
{
	public class PowerServiceApiManager : BaseResourceApiManager<PowerService, PowerServiceResponseData,
		PowerServiceRequestData, GetFarmObjsParam>
	{
		public PowerServiceApiManager(
			PowerServiceApi api, PowerServiceManager modelManager, IDatabaseService dbService,
			ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
			: base(api, modelManager, dbService, appSettings, dataChangedNotifier, "masterdata/powerservices")
		{
		}

		public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
		{
			// Only FarmId is set on the request parameter; the same farmId is also passed
			// separately to GetUpdatedDataAction.
			var param = new GetObsFarmObjsParam {FarmId = farmId};		
			
			// The fetch lambda captures ct, so cancelling the token reaches the HTTP call made
			// with the config that the base supplies.
			return this.GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
				(HttpConfig config, GetObsFarmObjsParam getParam) => mApi.Get(getParam, config, ct),
				null,
				(deletedModels, updatedModels, writableDb, apiResult) =>
				{
					// Deletions are applied before updates, and both use the same writable unit of
					// work the base hands in.
					mModelManager.DeleteLocalData(writableDb, deletedModels);
					mModelManager.UpdateLocalData(writableDb, updatedModels);
				});
		}

		protected override PowerService ToModel(PowerServiceResponseData responseData)
		{
			return responseData.ToModel();
		}

		protected override PowerServiceRequestData ToApiModel(PowerService model)
		{
			return model.ToApiModel();
		}
	}
}
