/*
 * Hidden, read-only date property that exposes a visit's CreatedTime ticks through the base
 * date-time property, using the farm time zone helper passed to the base.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.Visits.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<FarmVisit>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Has no DisplayName and is both read-only and invisible.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
