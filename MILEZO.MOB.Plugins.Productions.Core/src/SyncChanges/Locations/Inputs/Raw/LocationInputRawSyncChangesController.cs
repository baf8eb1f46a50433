/*
 * Two sync controllers connect raw location humidity and temperature inputs to the generic
 * resource sync in BaseResourceSyncChangesController. Each is typed by its model, response and
 * request classes and by DailyInputGetObjsParam. Each constructor fills the base's mApiManager and
 * mModelManager. Only the download step is overridden; upload and local handling are inherited
 * from the base class.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Api.Param;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.Locations.Inputs.Raw
{
	public class LocationHumiditySyncChangesController : 
		BaseResourceSyncChangesController<LocationHumidity, LocationHumidityResponseData, LocationHumidityRequestData, DailyInputGetObjsParam>
	{
		/// <summary>
		/// Both inherited fields are assigned only here, and nothing checks either argument for
		/// null.
		/// </summary>
		public LocationHumiditySyncChangesController(LocationHumidityApiManager apiManager, LocationHumidityManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// mApiManager is cast back with as to reach GetUpdatedData. This works only while the
		/// field still holds the constructor's LocationHumidityApiManager; with any other type the
		/// cast yields null and the call throws NullReferenceException.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as LocationHumidityApiManager).GetUpdatedData(contextId, ct);
		}
	}

	public class LocationTemperatureSyncChangesController : 
		BaseResourceSyncChangesController<LocationTemperature, LocationTemperatureResponseData, LocationTemperatureRequestData, DailyInputGetObjsParam>
	{
		public LocationTemperatureSyncChangesController(LocationTemperatureApiManager apiManager, LocationTemperatureManager modelManager)
		{
			mApiManager = apiManager;
			mModelManager = modelManager;
		}

		/// <summary>
		/// Same cast-and-forward as the humidity controller, with the context id and token passed
		/// through unchanged.
		/// </summary>
		public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
		{
			return await (mApiManager as LocationTemperatureApiManager).GetUpdatedData(contextId, ct);
		}
	}
}
