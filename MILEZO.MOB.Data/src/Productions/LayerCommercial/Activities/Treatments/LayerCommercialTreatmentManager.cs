/*
 * Manages layer-commercial treatment records on top of BaseActivityModelManager. The constructor
 * stores the medicament, veterinarian and organization user managers and sets the plugin names,
 * resource path and activity category. GetPropertyList builds the field descriptors that need
 * those managers, and CreateLogFromModel records each treatment as one activity log entry.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production;
using MILEZO.Shared.Production.Treatment;
using MOB.Common;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments
{
    public class LayerCommercialTreatmentManager : BaseActivityModelManager<LayerCommercialTreatment>
    {
        /// <summary>
        /// Passed to MedicamentIdProperty in GetPropertyList.
        /// </summary>
        private readonly MedicamentManager mMedicamentManager;
        /// <summary>
        /// Passed to VeterinarianIdProperty in GetPropertyList.
        /// </summary>
        private readonly VeterinarianManager mVeterinarianManager;
        /// <summary>
        /// Passed to ApplyingPersonIdProperty in GetPropertyList.
        /// </summary>
        private readonly OrganizationUserManager mOrganizationUserManager;

        public LayerCommercialTreatmentManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, MedicamentManager medicamentManager, FarmTimeZoneHelper farmTimeZoneHelper, VeterinarianManager veterinarianManager, OrganizationUserManager organizationUserManager) : base(
            dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mMedicamentManager = medicamentManager;
            mVeterinarianManager = veterinarianManager;
            this.mOrganizationUserManager = organizationUserManager;
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // ResourceType becomes the ResourceId of each treatment log, so logs from this manager
            // can be told apart from move-out logs, which use layercommercial/moveouts, even
            // though both share the LayerCommercial category.
            ResourceType = "layercommercial/treatments";
            Category = ActivityCategory.LayerCommercial;
        }

        /// <summary>
        /// Properties holding ids of other records receive the matching manager, and ActivityTick,
        /// CreatedTime and ModifiedTime receive mFarmTimeZoneHelper; the other fields take only
        /// their object-info key.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new TreatmentObjectInfo();
            return new List<IObjProperty>
               {
                   new ActivityTickProperty<LayerCommercialTreatment>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                   new IdProperty<LayerCommercialTreatment>(),
                   new LocationIdProperty<LayerCommercialTreatment>(objInfo.LocationId),
                   new MedicamentIdProperty<LayerCommercialTreatment>(mMedicamentManager, objInfo.MedicamentId),
                   new DosageProperty<LayerCommercialTreatment>(objInfo.Dosage),
                   new DosageUnitProperty<LayerCommercialTreatment>(objInfo.DosageUnit),
                   new WaitingTimeProperty<LayerCommercialTreatment>(objInfo.WaitingTime),
                   new TreatmentDaysProperty<LayerCommercialTreatment>(objInfo.TreatmentDays),
                   new DescriptionProperty<LayerCommercialTreatment>(objInfo.Description),
                   new DeliverySlipNoProperty<LayerCommercialTreatment>(objInfo.DeliverySlipNo),
                   new DocumentNoProperty<LayerCommercialTreatment>(objInfo.DocumentNo),
                   new RouteTypeProperty<LayerCommercialTreatment>(objInfo.RouteType),
                   new ApplyingPersonIdProperty<LayerCommercialTreatment>(mOrganizationUserManager, objInfo.ApplyingPersonId),
                   new VeterinarianIdProperty<LayerCommercialTreatment>(mVeterinarianManager, objInfo.VeterinarianId),
                   new ChargeNumberProperty<LayerCommercialTreatment>(objInfo.ChargeNumber),
                   new CreatedTimeProperty<LayerCommercialTreatment>(mFarmTimeZoneHelper),
                   new ModifiedTimeProperty<LayerCommercialTreatment>(mFarmTimeZoneHelper)
               };
        }

        /// <summary>
        /// Builds one log entry per treatment, tied to its location through RelatedId; unlike the
        /// move-out log, no Extra value is written, so there is no count to format.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(LayerCommercialTreatment model)
        {
            var resultList = new List<ActivityLog>();
            var activityLog = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId
            };
            resultList.Add(activityLog);
            return resultList;
        }
    }
}
