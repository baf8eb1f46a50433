/*
 * Defines the stored treatment record for turkey broilers and carries it between the server API,
 * the local SQLite database, the property layer and the activity log. The API manager pulls a
 * farm's changes through the base sync action, converts responses with the ToModel extension, and
 * applies deletions and then updates through the model manager; uploads go through ToApiModel.
 * Dosage unit and route are held locally as nullable ints and cast to and from the shared enums at
 * the API boundary. The model manager keeps medicament, veterinarian and user managers for the
 * lookup properties it builds, and writes one log entry per record.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Sync;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using SQLite;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments
{
    /// <summary>
    /// One treatment row that implements ITreatment. The medicament, veterinarian and
    /// applying-person references are stored as strings and become nullable Guids only on upload.
    /// </summary>
    public class TurkeyBroilerTreatment : BaseFarmModel, ITreatment
    {
        public string LocationId { get; set; }
        
        public long? ActivityTick { get; set; }
        
        public string MedicamentId { get; set; }
        
        public string DeliverySlipNo { get; set; }
        
        public decimal? Dosage { get; set; }
        
        /// <summary>
        /// Holds the numeric value of Shared.Core.Enums.DosageUnit. The mappers cast it in both
        /// directions, and a C# enum cast does not check the number against the defined members.
        /// </summary>
        public int? DosageUnit { get; set; }
        
        public int? TreatmentDays { get; set; }
        
        public int? WaitingTime { get; set; }
        
        public string Description { get; set; }

        public string DocumentNo { get; set; }
        
        /// <summary>
        /// Holds the numeric value of Shared.Core.Enums.RouteType and is cast the same way as
        /// DosageUnit.
        /// </summary>
        public int? RouteType { get; set; }
        
        public string ApplyingPersonId { get; set; }
        
        public string VeterinarianId { get; set; }
        
        public string ChargeNumber { get; set; }
    }

    /// <summary>
    /// Sync client for treatments under the turkey/treatments resource; it hands conversions to the
    /// extension methods below.
    /// </summary>
    public class TurkeyBroilerTreatmentApiManager : BaseResourceApiManager<TurkeyBroilerTreatment, TurkeyBroilerTreatmentResponseData, TurkeyBroilerTreatmentRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public TurkeyBroilerTreatmentApiManager(TurkeyBroilerTreatmentApi api,
            TurkeyBroilerTreatmentManager modelManager,
            global::MOB.Common.DB.IDatabaseService dbService,
            Settings.ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/treatments") 
        { 
        }
        
        /// <summary>
        /// Follows the same flow as the split-gender manager: it builds the farm filter, forwards
        /// the cancellation token to the API call, and applies deletions before updates on the
        /// database handle that the base action provides.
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

        protected override TurkeyBroilerTreatment ToModel(TurkeyBroilerTreatmentResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override TurkeyBroilerTreatmentRequestData ToApiModel(TurkeyBroilerTreatment model)
        {
            return model.ToApiModel();
        }
    }

    public static class TurkeyBroilerTreatmentResponseDataExtensions
    {
        public static TurkeyBroilerTreatment ToModel(this TurkeyBroilerTreatmentResponseData responseData)
        {
            var checklist = new TurkeyBroilerTreatment();

            // This runs before the explicit assignments, so the values set below for Id and FarmId
            // replace anything the helper wrote to them.
            DataParsingHelper.ParseCommonApiModel(checklist, responseData);
            checklist.Id = responseData.Id.ToString();
            checklist.LocationId = responseData.LocationId.ToString();
            checklist.FarmId = responseData.FarmId.ToString();
            checklist.ActivityTick = responseData.ActivityTick;
            // Optional references go through NullableGuidToString instead of ToString, and so do
            // the veterinarian and applying-person ids below.
            checklist.MedicamentId = DataParsingHelper.NullableGuidToString(responseData.MedicamentId);
            checklist.DeliverySlipNo = responseData.DeliverySlipNo;
            checklist.Dosage = responseData.Dosage;
            // Casts the enum to its number, so a unit whose numeric value is 2 is stored as 2.
            checklist.DosageUnit = (int?)responseData.DosageUnit;
            checklist.TreatmentDays = responseData.TreatmentDays;
            checklist.WaitingTime = responseData.WaitingTime;
            checklist.Description = responseData.Description;
            checklist.DocumentNo = responseData.DocumentNo;
            // Keeps null when the route is absent; otherwise it stores the enum's numeric value.
            checklist.RouteType = responseData.RouteType.HasValue ? (int)responseData.RouteType : (int?)null;
            checklist.VeterinarianId = DataParsingHelper.NullableGuidToString(responseData.VeterinarianId);
            checklist.ChargeNumber  = responseData.ChargeNumber;
            checklist.ApplyingPersonId = DataParsingHelper.NullableGuidToString(responseData.ApplyingPersonId);
            return checklist;
        }
    }

    public static class TurkeyBroilerTreatmentRequestDataExtensions
    {
        /// <summary>
        /// Builds the upload payload. Guid.Parse throws for an Id that is not a Guid string, while
        /// the reference ids use StringToNullableGuid. Dosage unit and route are cast back from int
        /// to their enums, with null kept as null, and FarmId is not included.
        /// </summary>
        public static TurkeyBroilerTreatmentRequestData ToApiModel(this TurkeyBroilerTreatment requestData)
        {
            var checklist = new TurkeyBroilerTreatmentRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                MedicamentId = DataParsingHelper.StringToNullableGuid(requestData.MedicamentId),
                DeliverySlipNo = requestData.DeliverySlipNo,
                Dosage = requestData.Dosage,
                DosageUnit = requestData.DosageUnit.HasValue ? (Shared.Core.Enums.DosageUnit)requestData.DosageUnit : (Shared.Core.Enums.DosageUnit?)null,
                TreatmentDays = requestData.TreatmentDays,
                WaitingTime = requestData.WaitingTime,
                Description = requestData.Description,
                DocumentNo = requestData.DocumentNo,
                RouteType = requestData.RouteType.HasValue ? (Shared.Core.Enums.RouteType)requestData.RouteType : (Shared.Core.Enums.RouteType?)null,
                VeterinarianId = DataParsingHelper.StringToNullableGuid(requestData.VeterinarianId),
                ChargeNumber = requestData.ChargeNumber,
                ApplyingPersonId = DataParsingHelper.StringToNullableGuid(requestData.ApplyingPersonId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };

            return checklist;
        }
    }

    
    public class TurkeyBroilerTreatmentManager : BaseActivityModelManager<TurkeyBroilerTreatment>
    {
        /// <summary>
        /// Lookup sources that GetPropertyList hands to the medicament, veterinarian and
        /// applying-person properties.
        /// </summary>
        private readonly MedicamentManager mMedicamentManager;
        private readonly VeterinarianManager mVeterinarianManager;
        private readonly OrganizationUserManager mOrganizationUserManager;

        /// <summary>
        /// Stores the lookup managers and sets the identifiers; ResourceType is the same literal
        /// that the API manager passes to its base.
        /// </summary>
        public TurkeyBroilerTreatmentManager(ISyncService dataSyncService,
            global::MOB.Common.DB.IDatabaseService dbService,
            Settings.ApplicationSettings appSettings,
            MedicamentManager medicamentManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            VeterinarianManager veterinarianManager,
            OrganizationUserManager organizationUserManager) : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mMedicamentManager = medicamentManager;
            mVeterinarianManager = veterinarianManager;
            mOrganizationUserManager = organizationUserManager;
            
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/treatments";
            Category = ActivityCategory.TurkeyBroiler;
        }
        
        /// <summary>
        /// Lists the property binders with metadata from TurkeyTreatmentObjectInfo. ActivityTick
        /// comes first here, ahead of Id, and the three lookup properties receive the managers
        /// stored by the constructor.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var info = new TurkeyTreatmentObjectInfo();
            var propList = new List<IObjProperty>
            {
                new ActivityTickProperty<TurkeyBroilerTreatment>(mFarmTimeZoneHelper, info.ActivityTick),
                new IdProperty<TurkeyBroilerTreatment>(),
                new LocationIdProperty<TurkeyBroilerTreatment>(info.LocationId),
                new MedicamentIdProperty<TurkeyBroilerTreatment>(mMedicamentManager, info.MedicamentId),
                new DosageProperty<TurkeyBroilerTreatment>(info.Dosage),
                new DosageUnitProperty<TurkeyBroilerTreatment>(info.DosageUnit),
                new WaitingTimeProperty<TurkeyBroilerTreatment>(info.WaitingTime),
                new TreatmentDaysProperty<TurkeyBroilerTreatment>(info.TreatmentDays),
                new DescriptionProperty<TurkeyBroilerTreatment>(info.Description),
                new DeliverySlipNoProperty<TurkeyBroilerTreatment>(info.DeliverySlipNo),
                new DocumentNoProperty<TurkeyBroilerTreatment>(info.DocumentNo),
                new RouteTypeProperty<TurkeyBroilerTreatment>(info.RouteType),
                new ApplyingPersonIdProperty<TurkeyBroilerTreatment>(mOrganizationUserManager, info.ApplyingPersonId),
                new VeterinarianIdProperty<TurkeyBroilerTreatment>(mVeterinarianManager, info.VeterinarianId),
                new ChargeNumberProperty<TurkeyBroilerTreatment>(info.ChargeNumber),
                new CreatedTimeProperty<TurkeyBroilerTreatment>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerTreatment>(mFarmTimeZoneHelper),
            };

            return propList;
        }

        /// <summary>
        /// Returns one log entry that links the record to its location and activity time; unlike
        /// the split-gender log, it sets no Extra value.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerTreatment model)
        {
            var logs = new List<ActivityLog>();
            var log = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId
            };
            logs.Add(log);
            return logs;
        }
    }
}
