/*
 * Syncs duck broiler water-consumption records between the server and the local database.
 * DuckBroilerWaterConsumptionApiManager fetches a farm's records and converts each response item
 * with ToModel. It passes the deleted and updated sets to DuckBroilerWaterConsumptionManager to
 * remove and write them locally. ToApiModel maps a local record back to a request object for
 * sending. The manager also declares the properties a record exposes, and both managers share the
 * "duck/waterconsumptions" resource name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V3.WaterConsumption;
using MOB.Common;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions
{
    /// <summary>
    /// Besides the total amount, a record carries two yes/no flags, each paired with a free-text
    /// comment, and a general comment.
    /// </summary>
    public class DuckBroilerWaterConsumption : BaseFarmModel, IWaterConsumption
    {
        public string           LocationId               { get; set; }
        public decimal?         TotalWaterConsumption    { get; set; }
        public int?             SourceType               { get; set; }
        public long?            ActivityTick             { get; set; }

        public bool?            Additive                 { get; set; }
        public string           AdditiveComment          { get; set; }
        public bool?            WaterTreatment           { get; set; }
        public string           WaterTreatmentComment    { get; set; }
        public string           Comment                  { get; set; }
    }

    public class DuckBroilerWaterConsumptionApiManager
        : BaseResourceApiManager<DuckBroilerWaterConsumption, DuckBroilerWaterConsumptionResponseData,
                                                        DuckBroilerWaterConsumptionRequestData, DailyInputGetObjsParam>
        , IFarmSyncApiManager
    {
        /// <summary>
        /// Passes "duck/waterconsumptions" to the base, the same string
        /// DuckBroilerWaterConsumptionManager uses as ResourceType.
        /// </summary>
        public DuckBroilerWaterConsumptionApiManager(
                    DuckBroilerWaterConsumptionApi api,
                    DuckBroilerWaterConsumptionManager modelManager,
                    IDatabaseService dbService,
                    ApplicationSettings appSettings,
                    IDataChangedNotifier dataChangedNotifier)
                : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/waterconsumptions")
        { }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only the farm id goes into the query. The fetch lambda hands the caller's
            // cancellation token to the API, ToModel is supplied as the converter, and the last
            // lambda applies the results locally.
            return GetUpdatedDataAction<DailyInputGetObjsParam>(ResourceId, farmId, new DailyInputGetObjsParam { FarmId = farmId },
                                ToModel,
                                (config, param) => mApi.Get(param, config, ct),
                                null,
                                (deletedModels, updatedModels, writableDb, apiResult) =>
                                {
                                    // Deleted records are removed first, then updated ones are
                                    // written, both through the writable database passed in.
                                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                                });
        }

        /// <summary>
        /// Both overrides delegate to the extension methods below, so the field mapping lives in
        /// one place per direction.
        /// </summary>
        protected override DuckBroilerWaterConsumption ToModel(DuckBroilerWaterConsumptionResponseData responseData) => responseData.ToModel();

        protected override DuckBroilerWaterConsumptionRequestData ToApiModel(DuckBroilerWaterConsumption model) => model.ToApiModel();
    }
}

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions
{
    public static class DuckBroilerWaterConsumptionResponseDataExtensions
    {
        public static DuckBroilerWaterConsumption ToModel(this DuckBroilerWaterConsumptionResponseData responseData)
        {
            var model = new DuckBroilerWaterConsumption();

            // Shared fields are parsed first, so the explicit Id and FarmId assignments that
            // follow take precedence.
            model.ParseCommonApiModel(responseData);
            model.Id                        = responseData.Id.ToString();
            model.FarmId                    = responseData.FarmId.ToString();
            model.LocationId                = responseData.LocationId.ToString();
            model.TotalWaterConsumption     = responseData.TotalWaterConsumption;
            // The response's SourceType is cast to int for local storage. It is the one copied
            // field that ToApiModel does not send back.
            model.SourceType                = (int)responseData.SourceType;
            model.ActivityTick              = responseData.ActivityTick;
            // The additive and water-treatment flags and their comments are copied one-to-one,
            // with no defaulting.
            model.Additive                  = responseData.Additive;
            model.AdditiveComment           = responseData.AdditiveComment;
            model.WaterTreatment            = responseData.WaterTreatment;
            model.WaterTreatmentComment     = responseData.WaterTreatmentComment;
            model.Comment                   = responseData.Comment;
            return model;
        }
    }

    public static class DuckBroilerWaterConsumptionRequestDataExtensions
    {
        public static DuckBroilerWaterConsumptionRequestData ToApiModel(this DuckBroilerWaterConsumption requestData)
        {
            var apiModel = new DuckBroilerWaterConsumptionRequestData
            {
                Id                      = Guid.Parse(requestData.Id),
                LocationId              = requestData.LocationId.StringToNullableGuid(),
                TotalWaterConsumption   = requestData.TotalWaterConsumption,
                ActivityTick            = requestData.ActivityTick,
                Additive                = requestData.Additive,
                AdditiveComment         = requestData.AdditiveComment,
                WaterTreatment          = requestData.WaterTreatment,
                WaterTreatmentComment   = requestData.WaterTreatmentComment,
                Comment                 = requestData.Comment,
                Ctime                   = requestData.CreatedTime,
                Mtime                   = requestData.ModifiedTime
            };

            return apiModel;
        }
    }
}

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions
{
    //Manager
    public class DuckBroilerWaterConsumptionManager : BaseProductionDailyInputModelManager<DuckBroilerWaterConsumption>
    {
        public DuckBroilerWaterConsumptionManager(
                    ISyncService dataSyncService,
                    IDatabaseService dbService,
                    ApplicationSettings appSettings,
                    FarmTimeZoneHelper farmTimeZoneHelper)
                    : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            // Both plugin types are "ProductionsCore", and ResourceType matches the id given to
            // the API manager.
            PluginType    = "ProductionsCore";
            UiPluginType  = "ProductionsCore";
            ResourceType  = "duck/waterconsumptions";
        }

        /// <summary>
        /// Each call builds a new list of twelve properties. The total water property receives the
        /// application settings, and the time-based ones receive the farm time zone helper.
        /// WaterConsumptionObjectInfo supplies metadata for the consumption, additive, treatment
        /// and comment fields.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objectInfo = new WaterConsumptionObjectInfo();

            return new List<IObjProperty>
            {
                new ActivityTickProperty<DuckBroilerWaterConsumption>(mFarmTimeZoneHelper, objectInfo.ActivityTick),
                new WaterConsumptionTotalProperty<DuckBroilerWaterConsumption>(mAppSettings, objectInfo.TotalWaterConsumption),
                new SourceTypeProperty<DuckBroilerWaterConsumption>(),
                new LocationIdProperty<DuckBroilerWaterConsumption>(),
                new CommentProperty<DuckBroilerWaterConsumption>(objectInfo.Comment),
                new AdditiveUsedProperty<DuckBroilerWaterConsumption>(objectInfo.Additive),
                new AdditiveUsedCommentProperty<DuckBroilerWaterConsumption>(objectInfo.AdditiveComment),
                new WaterTreatmentProperty<DuckBroilerWaterConsumption>(objectInfo.WaterTreatment),
                new WaterTreatmentCommentProperty<DuckBroilerWaterConsumption>(objectInfo.WaterTreatmentComment),
                new ModifiedTimeProperty<DuckBroilerWaterConsumption>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<DuckBroilerWaterConsumption>(mFarmTimeZoneHelper),
                new IdProperty<DuckBroilerWaterConsumption>()
            };
        }
    }
}
