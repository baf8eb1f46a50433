/*
 * Shows a veterinarian's creation time, which is stored as nullable ticks. It goes through the
 * date-time base, which is given the farm time-zone helper. The metadata marks it read-only and
 * hidden, so it is not offered for editing.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// The getter and setter work directly on the raw tick value stored in CreatedTime.
        /// </summary>
        protected override long? InternalTicksValue { get => Obj.CreatedTime; set => Obj.CreatedTime = value; }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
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
