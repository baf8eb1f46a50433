/*
 * Shows a PefOtherInfo's PefAvailableDate, held as nullable ticks. When a date is set it goes into
 * the Houses_PefAvailableOn text. When the value is empty, one of two house-empty messages is
 * shown, chosen by the flag given at construction. The FarmTimeZoneHelper is passed to the base
 * date-time property.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef.Other
{
    public class PefAvailableDateProperty : BaseTypeDateTimeObjProperty<PefOtherInfo>
    {
        public static readonly string METADATA_ID = "pefavailabledate";

		/// <summary>
		/// Set once in the constructor; it chooses only which house-empty message GetDisplay
		/// returns.
		/// </summary>
		private bool mIsBFNIntegrated;

        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.PefAvailableDate;
            }
            set
            {
                Obj.PefAvailableDate = value;
            }
        }

        public PefAvailableDateProperty(bool isBFNIntegrated, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.DateTime
            };

            mIsBFNIntegrated = isBFNIntegrated;
        }

        public override string GetDisplay()
        {
            // The date text comes from base.GetDisplay and is placed into the
            // Houses_PefAvailableOn format string.
            if (!IsEmptyValue())
            {
                return string.Format(HousesStrings.Houses_PefAvailableOn, base.GetDisplay());
            }
            else
            {
                // When the flag is false the Houses_HouseIsEmpty_TapToMoveIn text is shown. When
                // it is true, the plain Houses_HouseIsEmpty text is shown.
                if (!mIsBFNIntegrated)
                {
                    return HousesStrings.Houses_HouseIsEmpty_TapToMoveIn;
                }
                else
                {
                    return HousesStrings.Houses_HouseIsEmpty;
                }
            }
        }
    }
}
