/*
 * Exposes a timezone's WindowsTzId as a string property under "timezone_windowtzid".
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Timezones.Property
{
    public class WindowTzIdProperty : BaseTypeStringObjProperty<Timezone>
    {
        public static readonly string METADATA_ID = "timezone_windowtzid";

        protected override string InternalValue
        {
            get
            {
                // TimezoneManager.GetData matches entries by this field, so changing it on a
                // Timezone taken from the shared cached list changes which entry a lookup returns.
                return Obj.WindowsTzId;
            }
            set
            {
                Obj.WindowsTzId = value;
            }
        }
                
        public WindowTzIdProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.TimezonePropertyName_WindowsTzId,
                ValueType = DataType.String
            };
        }
    }
}
