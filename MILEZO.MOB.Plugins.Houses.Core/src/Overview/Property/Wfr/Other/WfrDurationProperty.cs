/*
 * Exposes the BatchDay of a WfrOtherInfo object as a whole-number property. It displays the value
 * as a one-day span ending on that day, or "-" when no value is set.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr.Other
{
    public class WfrDurationProperty : BaseTypeNumericObjProperty<WfrOtherInfo>
    {
        public static readonly string METADATA_ID = "wfrduration";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.BatchDay;
            }
            set
            {
                // The cast to int? truncates any fraction toward zero, and null stays null.
                Obj.BatchDay = (int?)value;
            }
        }

        public WfrDurationProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                Precision = 0,
                ValueType = DataType.Numeric,
            };
        }

        /// <summary>
        /// Emptiness is judged only on whether ConvertedNumericValue has a value.
        /// </summary>
        public override bool IsEmptyValue()
        {
            return !ConvertedNumericValue.HasValue;
        }

        public override string GetDisplay()
        {
            // The span starts one day before BatchDay. For BatchDay 12 the format receives 11 and
            // 12, and for BatchDay 0 it receives -1 and 0.
            var addByValue = 1;
            if (!IsEmptyValue())
            {
                return string.Format(HousesStrings.Houses_BatchDayDuration,
                    ConvertedNumericValue - addByValue, ConvertedNumericValue);
            }

            // No value gives a single dash instead of a span.
            return "-";
        }
    }
}
