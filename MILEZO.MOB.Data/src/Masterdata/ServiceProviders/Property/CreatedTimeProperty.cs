/*
 * Exposes a service provider's creation time, stored as a nullable long, as a read-only, hidden
 * date-time property. Conversion uses the farm time zone helper passed to the base.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<ServiceProvider>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Unlike the string properties, this takes no Required flag or length limit from the
            // shared object info.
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
