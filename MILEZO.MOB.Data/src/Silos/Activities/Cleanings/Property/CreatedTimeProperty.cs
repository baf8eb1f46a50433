/*
 * Exposes a silo cleaning's CreatedTime ticks as a read-only, hidden date-time property labelled
 * as the created time, using the farm time zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }

            set { Obj.CreatedTime = value; }
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)

        {
            // Unlike the editable cleaning fields, no Required flag or range comes from
            // SiloCleaningObjectInfo; the property is only marked read-only and hidden.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
