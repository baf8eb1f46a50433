/*
 * Descriptor for a vaccine's last-modified time, stored as the model's nullable ModifiedTime. It
 * is read-only and hidden by default, and it replaces the base display with ShowTimeIfToday.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Vaccine>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// Passed through as stored; the base converts it for display using the farm time-zone
        /// helper.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.ModifiedTime;
            set => Obj.ModifiedTime = value;
        }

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
        /// Only this time property replaces GetDisplay; CreatedTimeProperty keeps the base display.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
