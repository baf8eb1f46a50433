/*
 * Presents a dead-bird record's aim for the day as a read-only text property in the summary
 * category. InternalValue turns the aim into text after passing it through the metadata unit's
 * conversion, or gives an empty string when there is no aim. IsEmptyValue decides between the "-"
 * placeholder and a formatted number. When the value is present, GetDisplay formats it with the
 * metadata precision and appends the unit symbol.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Properties
{
    /// <summary>
    /// Non-generic holder for the metadata id, so the id can be read without choosing a type
    /// argument for the generic property.
    /// </summary>
    public static class AimForTodayProperty
    {
        #region Attributes

        public static readonly string METADATA_ID = "aimfortoday";
        #endregion
    }

    /// <summary>
    /// Wraps a DeadBirdData whose AimForToday is a nullable decimal, and converts and formats it
    /// for the summary view.
    /// </summary>
    public class AimForTodayProperty<TObj> : BaseTypeStringObjProperty<DeadBirdData<TObj>> where TObj : IDeadBird
    {
        protected override string InternalValue
        {
            get
            {
                if (this.Obj.AimForToday.HasValue)
                {
                    // The converted aim, not the raw stored one, is what gets turned into text.
                    return $"{this.GetConvertedValue(this.Obj.AimForToday)}";
                }
                return string.Empty;
            }

            // Writes are discarded; the value always comes from the wrapped object.
            set { }
        }

        #region Constructors

        public AimForTodayProperty()
        {
            // Unit and Precision are not assigned here, and GetConvertedValue leaves the value
            // unchanged while Unit is null.
            this.Metadata = new ObjMetadata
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
        #endregion

        public override bool IsEmptyValue()
        {
            // A missing Obj counts as empty, just like an Obj with no aim.
            if(this.Obj != null)
            {
                if(this.Obj.AimForToday.HasValue)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A null value, or a metadata with no unit, passes through unchanged; otherwise the unit
        /// converts it.
        /// </summary>
        protected decimal? GetConvertedValue(decimal? value)
        {
            decimal? convertedValue = value;

            if (value.HasValue && this.Metadata.Unit != null)
            {
                convertedValue = this.Metadata.Unit.GetConvertedValue((decimal)value);
            }

            return convertedValue;
        }

        protected string GetConvertedNumericDisplayValue(decimal? value)
        {
            string numericValue = string.Empty;

            // Emptiness is judged from the wrapped object's aim, not from the value argument.
            if(this.IsEmptyValue())
            {
                return "-";
            }

            // A null converted value becomes 0 before formatting with the metadata precision.
            numericValue = DisplayDataHelper.GetNumberDisplayValue(GetConvertedValue(value).GetValueOrDefault(), this.Metadata.Precision);


            return numericValue;
        }

        public override string GetDisplay()
        {
            string display = "-";

            if (!this.IsEmptyValue())
            {
                // The number and the unit symbol are joined with a single space.
                display = $"{this.GetConvertedNumericDisplayValue(this.Obj.AimForToday)} {this.Metadata.Unit.Symbol}";
            }

            return display;
        }
    }
}
