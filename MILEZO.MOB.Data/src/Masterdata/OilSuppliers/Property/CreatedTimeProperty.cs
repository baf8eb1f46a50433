/*
 * Exposes an oil supplier's creation time, stored as nullable ticks, as a read-only, hidden
 * date-time property whose base class receives the farm time-zone helper.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// Ticks pass through unchanged in both directions; a null CreatedTime means no time is
        /// recorded and is written back as null.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.CreatedTime;
            }

            set
            {
                Obj.CreatedTime = value;
            }
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false,
            };
        }
    }
}
