/*
 * Syncs duck broiler weighing records between the server and the local database.
 * DuckBroilerWeightApiManager fetches a farm's weights and converts each response item with
 * ToModel. It then gives the deleted and updated sets to DuckBroilerWeightManager, which applies
 * them to the local store. ToApiModel turns a local record into the request sent to the server.
 * The manager also declares the properties a weighing exposes, and both managers use the
 * "duck/weights" resource name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MOB.Common.DB;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V3.Weight;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights
{
    /// <summary>
    /// Stores one weighing per location: the weight per animal and a uniformity percentage, both
    /// nullable.
    /// </summary>
    public class DuckBroilerWeight : BaseFarmModel, IWeight
    {
        public string                           LocationId            { get; set; }
        public decimal?                         UniformityPercentage  { get; set; }
        public decimal?                         WeightPerAnimal       { get; set; }
        public int?                             SourceType            { get; set; }
        public long?                            ActivityTick          { get; set; }
        public string                           Comment               { get; set; }
    }

    public class DuckBroilerWeightApiManager
        : BaseResourceApiManager<DuckBroilerWeight, DuckBroilerWeightResponseData, DuckBroilerWeightRequestData, DailyInputGetObjsParam>
        , IFarmSyncApiManager
    {
        /// <summary>
        /// Passes "duck/weights" to the base, the same string DuckBroilerWeightManager sets as
        /// ResourceType.
        /// </summary>
        public DuckBroilerWeightApiManager(
                    DuckBroilerWeightApi api,
                    DuckBroilerWeightManager modelManager,
                    IDatabaseService dbService,
                    ApplicationSettings appSettings,
                    IDataChangedNotifier dataChangedNotifier) 
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/weights") { }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The query holds just the farm id. The fetch lambda forwards the caller's
            // cancellation token to the API, ToModel converts each item, and the final lambda is
            // the step that writes the results.
            return GetUpdatedDataAction<DailyInputGetObjsParam>(ResourceId, farmId, new DailyInputGetObjsParam { FarmId = farmId },
                                ToModel,
                                (config, param) => mApi.Get(param, config, ct),
                                null,
                                (deletedModels, updatedModels, writableDb, apiResult) =>
                                {
                                    // Removes deleted records before writing updated ones, on one
                                    // writable database handle.
                                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                                });
        }

        protected override DuckBroilerWeight ToModel(DuckBroilerWeightResponseData responseData) => responseData.ToModel();

        protected override DuckBroilerWeightRequestData ToApiModel(DuckBroilerWeight model) => model.ToApiModel();
    }
}

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights
{
    public static class DuckBroilerWeightResponseDataExtensions
    {
        public static DuckBroilerWeight ToModel(this DuckBroilerWeightResponseData responseData)
        {
            var model = new DuckBroilerWeight();

            // Common fields come first, so the Id and FarmId set right after override whatever
            // this sets.
            model.ParseCommonApiModel(responseData);
            model.Id                   = responseData.Id.ToString();
            model.FarmId               = responseData.FarmId.ToString();
            model.LocationId           = responseData.LocationId.ToString();
            model.UniformityPercentage = responseData.UniformityPercentage;
            model.WeightPerAnimal      = responseData.WeightPerAnimal;
            // SourceType is cast to int for storage. ToApiModel does not send it back, so it flows
            // only from server to device.
            model.SourceType           = (int)responseData.SourceType;
            model.ActivityTick         = responseData.ActivityTick;
            model.Comment              = responseData.Comment;
            return model;
        }
    }

    public static class DuckBroilerWeightRequestDataExtensions
    {
        public static DuckBroilerWeightRequestData ToApiModel(this DuckBroilerWeight requestData)
        {
            var apiModel = new DuckBroilerWeightRequestData
            {
                Id                   = Guid.Parse(requestData.Id),
                LocationId           = requestData.LocationId.StringToNullableGuid(),
                UniformityPercentage = requestData.UniformityPercentage,
                WeightPerAnimal      = requestData.WeightPerAnimal,
                ActivityTick         = requestData.ActivityTick,
                Comment              = requestData.Comment,
                Ctime                = requestData.CreatedTime,
                Mtime                = requestData.ModifiedTime
            };

            return apiModel;
        }
    }
}

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights
{
    //Manager
    public class DuckBroilerWeightManager : BaseProductionDailyInputModelManager<DuckBroilerWeight>
    {
        /// <summary>
        /// This constructor takes the database service before the sync service, the reverse of the
        /// note and water managers. It still forwards them to the base in the same order they do.
        /// </summary>
        public DuckBroilerWeightManager(
                    IDatabaseService dbService,
                    ISyncService dataSyncService,
                    ApplicationSettings appSettings,
                    FarmTimeZoneHelper farmTimeZoneHelper) 
                    : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType    = "ProductionsCore";
            UiPluginType  = "ProductionsCore";
            ResourceType  = "duck/weights";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // DuckWeightObjectInfoV3 provides metadata for the location, activity tick, weight,
            // uniformity and comment entries. Unlike the note and water managers, this one gives
            // LocationIdProperty metadata as well.
            var objectInfo = new DuckWeightObjectInfoV3();

            return new List<IObjProperty>
            {
                new IdProperty<DuckBroilerWeight>(),
                new LocationIdProperty<DuckBroilerWeight>(objectInfo.LocationId),
                new ActivityTickProperty<DuckBroilerWeight>(mFarmTimeZoneHelper, objectInfo.ActivityTick),
                new WeightProperty<DuckBroilerWeight>(mAppSettings, objectInfo.WeightPerAnimal),

                new UniformityPercentageProperty<DuckBroilerWeight>(objectInfo.UniformityPercentage),
                new CommentProperty<DuckBroilerWeight>(objectInfo.Comment),
                new SourceTypeProperty<DuckBroilerWeight>(),
                new ModifiedTimeProperty<DuckBroilerWeight>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<DuckBroilerWeight>(mFarmTimeZoneHelper)
            };
        }
    }
}
