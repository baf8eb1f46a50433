/*
 * Exposes a PefOtherInfo's PefStartDate, stored as nullable ticks, as a date-time property. The
 * FarmTimeZoneHelper is passed to the base class, and the empty DisplayName leaves labelling to
 * whatever uses it, such as PefDurationProperty.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef.Other
{
    public class PefStartDateProperty : BaseTypeDateTimeObjProperty<PefOtherInfo>
    {
        public static readonly string METADATA_ID = "pefstartdate";

        /// <summary>
        /// A null tick value is the empty case that makes PefDurationProperty show "-" instead of a
        /// range.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.PefStartDate;
            }
            set
            {
                Obj.PefStartDate = value;
            }
        }

        public PefStartDateProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.DateTime
            };
        }
    }
}
