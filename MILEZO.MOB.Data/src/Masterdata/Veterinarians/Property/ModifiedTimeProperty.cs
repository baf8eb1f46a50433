/*
 * Hidden, read-only last-updated time for a veterinarian, stored as ticks in ModifiedTime. It goes
 * through the date-time base, which is given the farm time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue { get => Obj.ModifiedTime; set => Obj.ModifiedTime = value; }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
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
        /// The display text comes from the inherited ShowTimeIfToday helper, instead of the default
        /// date-time display that CreatedTimeProperty keeps.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
