/*
 * String property for a maintenance entry's service number, with its required flag and maximum
 * length read from SiloMaintenanceObjectInfo.
 */
using MOB.Common;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances.Property
{
    public class ServiceNoProperty : BaseTypeStringObjProperty<SiloMaintenance>
    {
        public ServiceNoProperty()
        {
            var info = new SiloMaintenanceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.MaintenancePropertyName_ServiceNo,
                ValueType = DataType.String,
                Required = info.ServiceNo.Required
            };

            // A minimum of zero admits an empty service number; the maximum tracks
            // ServiceNo.MaxLength in SiloMaintenanceObjectInfo.
            Min = 0;
            Max = info.ServiceNo.MaxLength;
        }

        public static readonly string METADATA_ID = "serviceno";

        /// <summary>
        /// Stored as a plain string on the model, with no trimming or conversion here.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.ServiceNo; }
            set { Obj.ServiceNo = value; }
        }
    }
}
