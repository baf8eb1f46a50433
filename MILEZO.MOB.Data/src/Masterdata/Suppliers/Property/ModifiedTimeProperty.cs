/*
 * Exposes a supplier's last-modified time, stored as a nullable long, as a hidden, read-only
 * date-time property. It uses the farm time zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Supplier;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // The flags match the created time property; only the id and the display name differ.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        public override string GetDisplay()
        {
            // Display text comes from the base's ShowTimeIfToday instead of the default date-time
            // formatting.
            return ShowTimeIfToday();
        }
    }
}
