/*
 * Exposes a day's egg-count aim as a read-only string property in the summary category, taken from
 * the wrapped EggCountData's AimForToday. The raw value, the emptiness test and the display all
 * read that one field. GetConvertedValue applies the metadata unit when one is set, and the
 * display path formats the converted number with the metadata precision and appends the unit
 * symbol, falling back to "-" when there is no aim.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Properties
{
    public static class AimForTodayProperty
    {
        /// <summary>
        /// Every generic instantiation shares this as both Id and Name, so a lookup by metadata id
        /// does not need to know TObj.
        /// </summary>
        public static readonly string METADATA_ID = "aimfortoday";
    }

    public class AimForTodayProperty<TObj> : BaseTypeStringObjProperty<EggCountData<TObj>> where TObj : IEggCount
    {
        protected override string InternalValue
        {
            get
            {
                // The raw string is the unit-converted number in default formatting, or empty when
                // there is no aim; precision is only applied by GetDisplay.
                if (Obj.AimForToday != null)
                {
                    return $"{GetConvertedValue(Obj.AimForToday)}";
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {

            }
        }

        public AimForTodayProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "summary",
                Id = AimForTodayProperty.METADATA_ID,
                Name = AimForTodayProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_AimForToday,
                ValueType = DataType.String,
                ReadOnly = true
            };
        }

        public override bool IsEmptyValue()
        {
            // A null Obj counts as empty, just as a null aim does, so callers can test emptiness
            // before Obj is assigned.
            if (Obj != null)
            {
                if (Obj.AimForToday != null)
                {
                    return false;
                }
            }

            return true;
        }

        protected decimal? GetConvertedValue(decimal? value)
        {
            decimal? retVal = value;
            // Without a unit the value passes through unchanged, and a null value stays null.
            if (value != null && Metadata.Unit != null)
            {
                retVal = Metadata.Unit.GetConvertedValue(value.Value);
            }

            return retVal;
        }

        protected string GetConvertedNumericDisplayValue(decimal? value)
        {
            string retVal = string.Empty;
            // Emptiness is judged from Obj.AimForToday, not from the value argument passed in.
            if (IsEmptyValue())
            {
                return "-";
            }

            retVal = DisplayDataHelper.GetNumberDisplayValue(GetConvertedValue(value).GetValueOrDefault(), Metadata.Precision);

            return retVal;
        }

        public override string GetDisplay()
        {
            string retVal = "-";
            if (!IsEmptyValue())
            {
                retVal = $"{GetConvertedNumericDisplayValue(Obj.AimForToday)} {Metadata.Unit.Symbol}";
            }
            return retVal;
        }
    }
}
