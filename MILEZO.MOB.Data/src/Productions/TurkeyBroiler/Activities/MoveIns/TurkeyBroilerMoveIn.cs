/*
 * Keeps a flock's arrival as a local SQLite row and syncs it with the server's "turkey/moveins"
 * resource. The extension classes convert between the row and the server's response and request
 * data, turning Guids into strings on the way in and back on the way out. The api manager fetches
 * one farm's changed arrivals through its base class, then deletes and updates local rows in one
 * writable database unit. The model manager builds the editable property list, relabelling batch
 * wording as flock wording, and turns each arrival into one activity log. The object info class
 * sets the numeric ranges those properties are limited to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MILEZO.Shared.Production.MoveIn;
using MOB.Common.DB;
using MOB.Common.Http;
using SQLite;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns
{
    /// <summary>
    /// Local row for a flock's arrival. MoveInTick is its activity time and is sent to the server
    /// as ActivityTick.
    /// </summary>
    public class TurkeyBroilerMoveIn : BaseFarmModel, IMoveIn
    {
        /// <summary>
        /// Guid of the location, kept as a string. CreateLogFromModel copies it into the log's
        /// RelatedId.
        /// </summary>
        public string LocationId { get; set; }
        public string Name { get; set; }
        public long? MoveInTick { get; set; }
        public decimal? MoveInWeight { get; set; }
        public int? NumberOfAnimals { get; set; }
        /// <summary>
        /// Planned departure time. It is edited through TargetMoveOutDateProperty, which is given
        /// the plan days maximum of 999.
        /// </summary>
        public long? TargetMoveOutTick { get; set; }

        /// <summary>
        /// Curve profile Guid as a string. It is offered through the curve profile manager,
        /// filtered to ProductionType.Turkey.
        /// </summary>
        public string CurveProfileId { get; set; }
        /// <summary>
        /// Holds the server's Gender enum as an int. ToApiModel casts it back, and null stays null.
        /// </summary>
        public int? Gender { get; set; }
        /// <summary>
        /// Animal supplier Guid as a string, or null when the server sent none.
        /// </summary>
        public string AnimalSupplierId { get; set; }
        public string ParentBatchNumber { get; set; }
        public int? ParentAge { get; set; }
        public int? MoveInAge { get; set; }
        public decimal? ReferenceFactor { get; set; }
        public string DeliveryNoteNo { get; set; }
        /// <summary>
        /// Server SourceType enum stored as an int. It is read from responses but not written to
        /// requests.
        /// </summary>
        public int? SourceType { get; set; }

        /// <summary>
        /// PlanBatchDays is only an editing aid and is never stored in the SQLite table or sent to
        /// the server.
        /// </summary>
        [Ignore]
        public decimal? PlanBatchDays { get; set; }
    }

    /// <summary>
    /// Syncs arrivals with the "turkey/moveins" server resource for one farm.
    /// </summary>
    public class TurkeyBroilerMoveInApiManager :
        BaseResourceApiManager<TurkeyBroilerMoveIn, TurkeyBroilerMoveInResponseData, TurkeyBroilerMoveInRequestData,
            Api.Param.GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// The resource path string must equal the model manager's ResourceType, so synced rows and
        /// their activity logs name the same resource.
        /// </summary>
        public TurkeyBroilerMoveInApiManager(
            TurkeyBroilerMoveInApi api, TurkeyBroilerMoveInManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier
        ) : base(
            api, modelManager, dbService, appSettings, dataChangedNotifier,
            "turkey/moveins"
        )
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only FarmId is set, so the fetch is limited to the one farm being synced.
            var param = new Api.Param.GetObsFarmObjsParam { FarmId = farmId };

            // The base action is given the resource id, the farm, the converter and a fetch
            // delegate that passes the caller's token on to the api. The null fills the optional
            // step. The last delegate applies the results to the local store.
            return GetUpdatedDataAction(
                ResourceId, farmId, param, ToModel,
                (config, p) => mApi.Get(p, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions run before updates, inside the same writable unit the base action
                    // supplies.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
            );
        }

        /// <summary>
        /// Hook called by the base class for each response item. It forwards to the static
        /// extension, so the mapping lives in one place.
        /// </summary>
        protected override TurkeyBroilerMoveIn ToModel(TurkeyBroilerMoveInResponseData responseData)
        {
            return TurkeyBroilerMoveInApiModelExtensions.ToModel(responseData);
        }

        /// <summary>
        /// Outgoing counterpart of ToModel, used when local rows are sent to the server.
        /// </summary>
        protected override TurkeyBroilerMoveInRequestData ToApiModel(TurkeyBroilerMoveIn model)
        {
            return TurkeyBroilerMoveInRequestDataExtensions.ToApiModel(model);
        }
    }

    /// <summary>
    /// Maps server arrival data into local rows.
    /// </summary>
    public static class TurkeyBroilerMoveInApiModelExtensions
    {
        /// <summary>
        /// Server ids arrive as Guids and are stored as strings. A missing AnimalSupplierId becomes
        /// null through the helper, while CurveProfileId is converted with ToString directly.
        /// </summary>
        public static TurkeyBroilerMoveIn ToModel(this TurkeyBroilerMoveInResponseData responseData)
        {
            // Server field names differ from the local ones: BatchName becomes Name and
            // ActivityTick becomes MoveInTick. The Gender and SourceType enums are stored as
            // nullable ints.
            var model = new TurkeyBroilerMoveIn
            {
                Id = responseData.Id.ToString(),
                LocationId = responseData.LocationId.ToString(),
                FarmId = responseData.FarmId.ToString(),
                Name = responseData.BatchName,
                MoveInTick = responseData.ActivityTick,
                TargetMoveOutTick = responseData.TargetMoveOutTick,
                NumberOfAnimals = responseData.NumberOfAnimals,
                Gender = (int?) responseData.Gender,
                CurveProfileId = responseData.CurveProfileId.ToString(),
                MoveInWeight = responseData.MoveInWeight,
                AnimalSupplierId =
                    DataParsingHelper.NullableGuidToString(responseData.AnimalSupplierId),
                ParentBatchNumber = responseData.ParentBatchNumber,
                ParentAge = responseData.ParentAge,
                MoveInAge = responseData.MoveInAge,
                ReferenceFactor = responseData.ReferenceFactor,
                DeliveryNoteNo = responseData.DeliveryNoteNo,
                SourceType = (int?) responseData.SourceType
            };

            // Common fields such as created and modified times are filled in after the turkey
            // specific ones.
            model.ParseCommonApiModel(responseData);

            return model;
        }
    }

    /// <summary>
    /// Maps local arrival rows into server request data.
    /// </summary>
    public static class TurkeyBroilerMoveInRequestDataExtensions
    {
        /// <summary>
        /// Id must parse as a Guid or this throws. The other ids become null when they are empty or
        /// missing. SourceType is not copied into the request.
        /// </summary>
        public static TurkeyBroilerMoveInRequestData ToApiModel(this TurkeyBroilerMoveIn requestData)
        {
            // A non-null Gender int is cast to the enum without a range check. CreatedTime and
            // ModifiedTime go out as Ctime and Mtime. PlanBatchDays has no request field and is
            // left behind.
            return new TurkeyBroilerMoveInRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = requestData.LocationId.StringToNullableGuid(),
                BatchName = requestData.Name,
                ActivityTick = requestData.MoveInTick,
                TargetMoveOutTick = requestData.TargetMoveOutTick,
                NumberOfAnimals = requestData.NumberOfAnimals,
                Gender = requestData.Gender == null ? null : (Gender?) requestData.Gender,
                CurveProfileId = requestData.CurveProfileId.StringToNullableGuid(),
                MoveInWeight = requestData.MoveInWeight,
                AnimalSupplierId = requestData.AnimalSupplierId.StringToNullableGuid(),
                ParentBatchNumber = requestData.ParentBatchNumber,
                ParentAge = requestData.ParentAge,
                MoveInAge = requestData.MoveInAge,
                ReferenceFactor = requestData.ReferenceFactor,
                DeliveryNoteNo = requestData.DeliveryNoteNo,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
        }
    }

    /// <summary>
    /// Gives arrivals their editable property list and their activity logs, using curve profile and
    /// supplier lookups for the choice fields.
    /// </summary>
    public class TurkeyBroilerMoveInManager : BaseActivityModelManager<TurkeyBroilerMoveIn>
    {
        /// <summary>
        /// Passed to CurveProfileProperty, so the curve profile choices come from this manager.
        /// </summary>
        private readonly CurveProfileManager mCurveProfileManager;
        /// <summary>
        /// Passed to AnimalSupplierProperty to back the supplier choices.
        /// </summary>
        private readonly AnimalSupplierManager mAnimalSupplierManager;

        public TurkeyBroilerMoveInManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            CurveProfileManager curveProfileManager,
            AnimalSupplierManager animalSupplierManager,
            FarmTimeZoneHelper farmTimeZoneHelper
        ) : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mCurveProfileManager = curveProfileManager;
            mAnimalSupplierManager = animalSupplierManager;

            // These strings tie the manager to the shared productions plugin. ResourceType is
            // written as ResourceId on each log, and Category is written as the int CategoryType.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/moveins";
            Category = ActivityCategory.TurkeyBroiler;
        }

        /// <summary>
        /// The property list is built first and then relabelled, because the shared properties
        /// carry batch wording and turkeys are kept in flocks.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            // Get obj info
            var objInfo = new TurkeyBroilerMoveInObjectInfoExtensions();

            // The list order is the order the fields are described in. TargetMoveOutDateProperty
            // gets (int)999m, which is 999, from the PlanBatchDays range, so a planned stay can be
            // at most 999 days.
            var propertyList = new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerMoveIn>(),
                new LocationIdProperty<TurkeyBroilerMoveIn>(objInfo.LocationId),
                new NameProperty<TurkeyBroilerMoveIn>(objInfo.Name),
                new MoveInDateProperty<TurkeyBroilerMoveIn>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new TargetMoveOutDateProperty<TurkeyBroilerMoveIn>(
                    mFarmTimeZoneHelper, objInfo.TargetMoveOutTick, (int) objInfo.PlanBatchDays.Max),
                new PlanBatchDaysProperty<TurkeyBroilerMoveIn>(objInfo.PlanBatchDays),
                new NumberOfAnimalsProperty<TurkeyBroilerMoveIn>(objInfo.NumberOfAnimals),
                new GenderProperty<TurkeyBroilerMoveIn>(objInfo.Gender),
                new CurveProfileProperty<TurkeyBroilerMoveIn>(
                    mCurveProfileManager, objInfo.CurveProfileId, ProductionType.Turkey
                ),
                new ReferenceFactorProperty<TurkeyBroilerMoveIn>(objInfo.ReferenceFactor),
                new MoveInAgeProperty<TurkeyBroilerMoveIn>(objInfo.MoveInAge),
                new MoveInWeightProperty<TurkeyBroilerMoveIn>(mAppSettings, objInfo.MoveInWeight),
                new AnimalSupplierProperty<TurkeyBroilerMoveIn>(mAnimalSupplierManager, objInfo.AnimalSupplierId),
                new DeliveryNoteNoProperty<TurkeyBroilerMoveIn>(objInfo.DeliveryNoteNo),
                new ParentBatchNumberProperty<TurkeyBroilerMoveIn>(objInfo.ParentBatchNumber),
                new ParentBatchAgeProperty<TurkeyBroilerMoveIn>(objInfo.ParentAge),
                new CreatedTimeProperty<TurkeyBroilerMoveIn>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerMoveIn>(mFarmTimeZoneHelper)
            };

            // Replace batch with flock
            foreach (var prop in propertyList)
            {
                // Only the display category and names are changed. Ids stay the same, so metadata
                // lookups by id keep working.
                if (prop.Metadata.DisplayCategory == ProductionsPropertyStrings.MoveInPropertyCategory_Batch)
                {
                    // Only properties whose category string equals the batch category move to the
                    // flock category. Other categories are left unchanged.
                    prop.Metadata.DisplayCategory
                        = ProductionsPropertyStrings.MoveInPropertyCategory_Flock;
                }

                // These checks are separate ifs, not else-ifs, so one property can have both its
                // category and its display name replaced.
                if (prop.Metadata.Id == PlanBatchDaysProperty.METADATA_ID)
                {
                    // The plan days field is shown as plan flock days.
                    prop.Metadata.DisplayName
                        = ProductionsPropertyStrings.MoveInPropertyName_PlanFlockDays;
                }

                if (prop.Metadata.Id == ParentBatchNumberProperty.METADATA_ID)
                {
                    // The parent batch number is shown as the parent animal flock number.
                    prop.Metadata.DisplayName
                        = ProductionsPropertyStrings.MoveInPropertyName_ParentAnimalFlockNumber;
                }

                if (prop.Metadata.Id == ParentBatchAgeProperty.METADATA_ID)
                {
                    // The parent batch age is shown as the parent animal flock age.
                    prop.Metadata.DisplayName
                        = ProductionsPropertyStrings.MoveInPropertyName_ParentAnimalFlockAge;
                }
            }

            // The same property objects are returned, with their metadata changed in place by the
            // loop.
            return propertyList;
        }

        /// <summary>
        /// ActivityTick comes from MoveInTick, because arrivals keep their time under that name. A
        /// missing NumberOfAnimals throws on .Value.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerMoveIn model)
        {
            // Each arrival yields a list holding exactly one log.
            var list = new List<ActivityLog>();

            // Extra holds the head count written with the invariant culture, so 12000 becomes
            // "12000" whatever the device locale is. RelatedId ties the log to the arrival's
            // location.
            var log = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int) Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.MoveInTick,
                Extra = model.NumberOfAnimals.Value.ToString(CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };

            list.Add(log);
            return list;
        }
    }

    /// <summary>
    /// Sets the turkey-specific ranges. Each getter builds a new metadata object on every access,
    /// so changing one instance never affects later reads.
    /// </summary>
    public class TurkeyBroilerMoveInObjectInfoExtensions : TurkeyMoveInObjectInfo
    {
        /// <summary>
        /// Plan days may run from 0 to 999.
        /// </summary>
        public NumericPropMetadata PlanBatchDays => new NumericPropMetadata(true, 0m, 999m);

        /// <summary>
        /// Turkey arrivals allow a reference factor from -0.5 to 0.5, replacing the base range.
        /// </summary>
        public override NumericPropMetadata ReferenceFactor => new NumericPropMetadata(true, -0.5m, 0.5m);
    }
}
