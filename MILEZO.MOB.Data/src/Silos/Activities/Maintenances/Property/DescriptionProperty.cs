/*
 * String property for a maintenance entry's Description, with its required flag and length limit
 * taken from SiloMaintenanceObjectInfo.
 */
using MOB.Common;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<SiloMaintenance>
    {
        public DescriptionProperty()
        {
            var info = new SiloMaintenanceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.MaintenancePropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required
            };

            // A minimum of zero admits an empty description; the maximum follows
            // Description.MaxLength in SiloMaintenanceObjectInfo, so changing that limit there
            // changes it here.
            Min = 0;
            Max = info.Description.MaxLength;
        }

        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }
    }
}
