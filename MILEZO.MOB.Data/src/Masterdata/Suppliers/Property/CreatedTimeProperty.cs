/*
 * Exposes a supplier's creation time, stored as a nullable long, as a hidden, read-only date-time
 * property. It uses the farm time zone helper given to the base.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Supplier;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // No Required flag or length limit is taken from the shared object info here.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
