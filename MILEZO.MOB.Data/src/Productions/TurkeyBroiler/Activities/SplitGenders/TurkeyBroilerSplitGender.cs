/*
 * Defines the stored split-gender record for turkey broilers and moves it between the server API,
 * the local SQLite database, the property layer and the activity log. The API manager pulls a
 * farm's changes through the base sync action, converts each response with the ToModel extension,
 * and then deletes and updates local rows through the model manager. Outgoing records go through
 * ToApiModel. The model manager lists the property binders, taking their metadata from the
 * object-info subclass at the bottom, and writes one activity-log entry per record.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;

using SQLite;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders
{
    /// <summary>
    /// One split-gender activity row; LocationId and ActivityTick are the fields the activity log
    /// keys on.
    /// </summary>
    public class TurkeyBroilerSplitGender : BaseFarmModel
    {
        public string LocationId { get; set; }
        
        public long? ActivityTick { get; set; }
        
        /// <summary>
        /// This is optional on the row, but CreateLogFromModel needs it set, and both mappers copy
        /// it unchanged.
        /// </summary>
        public int? NumberOfFemale { get; set; }
        
        /// <summary>
        /// Tổng số con bị nhốt hiện giờ
        /// </summary>
        [Ignore]
        public int? TotalAnimalAlive { get; set; }
    }

    /// <summary>
    /// Sync client for split-gender records under the turkey/splitgenders resource; it hands
    /// conversions to the extension methods below.
    /// </summary>
    public class TurkeyBroilerSplitGenderApiManager : BaseResourceApiManager<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderResponseData, TurkeyBroilerSplitGenderRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public TurkeyBroilerSplitGenderApiManager(TurkeyBroilerSplitGenderApi api,
            TurkeyBroilerSplitGenderManager modelManager,
            global::MOB.Common.DB.IDatabaseService dbService,
            Settings.ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/splitgenders") 
        { 
        }

        /// <summary>
        /// Fetches changes for one farm. The lambda forwards the cancellation token to the API
        /// call, and the final callback applies the result to the database handle supplied by the
        /// base action, running deletions before updates.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, System.Threading.CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam();
            param.FarmId = farmId;

            return GetUpdatedDataAction(ResourceId,
                farmId,
                param,
                ToModel,
                (config, apiParam) => { return mApi.Get(apiParam, config, ct); },
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override TurkeyBroilerSplitGender ToModel(TurkeyBroilerSplitGenderResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override TurkeyBroilerSplitGenderRequestData ToApiModel(TurkeyBroilerSplitGender model)
        {
            return model.ToApiModel();
        }
    }

    public static class TurkeyBroilerSplitGenderApiModelExtensions
    {
        /// <summary>
        /// Builds a local record from a server response, with Ids turned into strings.
        /// ParseCommonApiModel runs last, so any shared field it sets overrides the value from the
        /// initializer.
        /// </summary>
        public static TurkeyBroilerSplitGender ToModel(this TurkeyBroilerSplitGenderResponseData responseData)
        {
            var level = new TurkeyBroilerSplitGender
            {
                Id = responseData.Id.ToString(),
                LocationId = responseData.LocationId.ToString(),
                FarmId = responseData.FarmId.ToString(),
                ActivityTick = responseData.ActivityTick,
                NumberOfFemale = responseData.NumberOfFemale,
            };
            
            DataParsingHelper.ParseCommonApiModel(level, responseData);
            return level;
        }
    }

    public static class TurkeyBroilerSplitGenderRequestDataExtensions
    {
        /// <summary>
        /// Builds the upload payload. Guid.Parse throws if Id is not a valid Guid string, while
        /// LocationId goes through the nullable conversion. FarmId and TotalAnimalAlive are not
        /// sent.
        /// </summary>
        public static TurkeyBroilerSplitGenderRequestData ToApiModel(this TurkeyBroilerSplitGender requestData)
        {
            var weighing = new TurkeyBroilerSplitGenderRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                NumberOfFemale = requestData.NumberOfFemale,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };

            return weighing;
        }
    }

    public class TurkeyBroilerSplitGenderManager : BaseActivityModelManager<TurkeyBroilerSplitGender>
    {
        public TurkeyBroilerSplitGenderManager(ISyncService dataSyncService,
            global::MOB.Common.DB.IDatabaseService dbService,
            Settings.ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            // The resource type is the same literal that the API manager passes to its base as the
            // resource id.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/splitgenders";
            Category = ActivityCategory.TurkeyBroiler;
        }

        /// <summary>
        /// Lists the property binders for this record, with metadata from the extension subclass,
        /// so NumberOfMale gets an entry next to the other fields. TotalAnimalAliveProperty is
        /// built without metadata.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new TurkeyBroilerSplitGenderObjectInfoExtensions();
            var propList = new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerSplitGender>(),
                
                new LocationIdProperty(objInfo.LocationId),
                new ActivityTickProperty(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new NumberOfFemaleProperty(objInfo.NumberOfFemale),
                new NumberOfMaleProperty(objInfo.NumberOfMale),
                new TotalAnimalAliveProperty(),
                
                new CreatedTimeProperty<TurkeyBroilerSplitGender>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerSplitGender>(mFarmTimeZoneHelper),
            };

            return propList;
        }

        /// <summary>
        /// Returns a single log entry that links the record to its location. Extra holds the female
        /// count as an invariant-culture string, so 120 becomes "120". NumberOfFemale must not be
        /// null, because .Value throws InvalidOperationException on an empty nullable.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerSplitGender model)
        {
            var logs = new List<ActivityLog>();
            var log = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                Extra = model.NumberOfFemale.Value.ToString(CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };
            logs.Add(log);
            return logs;
        }
    }

    public class TurkeyBroilerSplitGenderObjectInfoExtensions : TurkeySplitGenderObjectInfo
    {
        /// <summary>
        /// The property is expression-bodied, so every read creates a new metadata object instead
        /// of sharing one instance.
        /// </summary>
        public NumericPropMetadata NumberOfMale => new NumericPropMetadata(true, 1, 999999);
    }
}
