using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Plugins.Main.Location;
using MOB.Common.Http;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems
{
    /// <summary>
    /// <see cref="BaseResourceApiManager{TModel,TResponseData,TRequestData,TParam}"/>
    /// <para>
    /// This class represents an api device manager for LocationCleaningDrinkingSystem.
    /// </para>
    /// </summary>
    public class LocationCleaningDrinkingSystemApiManager :
        BaseResourceApiManager<LocationCleaningDrinkingSystem, LocationCleaningDrinkingSystemResponseData,
            LocationCleaningDrinkingSystemRequestData, GetLocationObjsParam>
    {
        /// <summary>
        /// Constructor for the api device manager for LocationCleaningDrinkingSystem.
        /// </summary>
        /// <param name="api">The api model object managed by this manager.</param>
        /// <param name="modelManager">Manager for the <c>LocationCleaningDrinkingSystem</c>.</param>
        /// <param name="dbService">Service that provides environment based database functionailty.</param>
        /// <param name="appSettings">Object containing references to app settings.</param>
        /// <param name="dataChangedNotifier">Business logic notifier for data change events.</param>
        public LocationCleaningDrinkingSystemApiManager(LocationCleaningDrinkingSystemApi api,
            LocationCleaningDrinkingSystemManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) :
            base(api, modelManager, dbService, appSettings, dataChangedNotifier,
                "locations/cleaningdrinkingsystems")
        {
        }

        /// <summary>
        /// <see cref="IResourceDeviceManager.GetUpdatedData"/>
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The farm id is passed both as the sync context and in the request parameter, so
            // fetched data and local writes refer to the same farm.
            return GetUpdatedDataAction(ResourceId, farmId,
                new GetLocationObjsParam {FarmId = farmId},
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates in the same writable unit of work, so a
                    // record both deleted and updated ends up present with the new data.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <summary>
        /// <see cref="BaseResourceApiManager{TModel,TResponseData,TRequestData,TParam}.ToModel"/>
        /// </summary>
        protected override LocationCleaningDrinkingSystem ToModel(LocationCleaningDrinkingSystemResponseData responseData)
        {
            // Conversion is delegated to the extension method so that the mapping is kept in one
            // place.
            return responseData.ToModel();
        }

        /// <summary>
        /// <see cref="BaseResourceApiManager{TModel,TResponseData,TRequestData,TParam}.ToApiModel"/>
        /// </summary>
        protected override LocationCleaningDrinkingSystemRequestData ToApiModel(LocationCleaningDrinkingSystem model)
        {
            return model.ToApiModel();
        }
    }
}
