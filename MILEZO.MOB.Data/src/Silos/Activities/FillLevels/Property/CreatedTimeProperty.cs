/*
 * Exposes a fill level's CreatedTime ticks as a hidden, read-only date-time property labelled with
 * the created string, using the farm time-zone helper passed to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Silo;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<SiloFillLevel>
    {
        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        public static readonly string METADATA_ID = "createdtime";

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Unlike the activity tick property, this metadata sets no Required flag and no upper
            // cap.
            Metadata = new ObjMetadata()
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
