/*
 * Descriptor for a vaccine's creation time, read from and written to the model's nullable
 * CreatedTime value. It is read-only and hidden by default, and the base uses the farm time-zone
 * helper to turn the stored value into a displayed time.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Vaccine>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// Null means no creation time is recorded; the value is passed through as stored, with no
        /// conversion.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.CreatedTime;
            set => Obj.CreatedTime = value;
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // ReadOnly keeps editors from changing it, and Visible false keeps it out of default
            // layouts.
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
