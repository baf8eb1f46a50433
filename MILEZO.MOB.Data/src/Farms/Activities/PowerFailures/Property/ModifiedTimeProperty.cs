/*
 * Hidden, read-only date property for a power failure's ModifiedTime ticks. It uses a last-updated
 * display name and overrides its display text to the base ShowTimeIfToday result.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<FarmPowerFailure>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Unlike the created-time property, this one has a display name even though it is not
            // visible.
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

        /// <summary>
        /// Display text comes from the base ShowTimeIfToday helper instead of the default
        /// formatting.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
