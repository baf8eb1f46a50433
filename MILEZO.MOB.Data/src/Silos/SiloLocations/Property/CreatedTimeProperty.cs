/*
 * Exposes a silo-location link's CreatedTime ticks as a hidden, read-only date-time property. It
 * shares its class name and metadata id with the silo version but binds to SiloLocation.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Silos.SiloLocations.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<SiloLocation>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// The stored ticks are passed through as they are; this class does no conversion.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.CreatedTime;
            set => Obj.CreatedTime = value;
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
                Visible = false
            };
        }
    }
}
