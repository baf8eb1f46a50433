/*
 * Shows today's humidity aim as a read-only percent summary property built over HumidityData. A
 * single AimForToday value wins over the range; otherwise the min and max are joined by a dash.
 * Values go through the metadata unit's conversion before both the raw string and the display text
 * are built, and a "-" placeholder stands in when no usable aim exists.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using System;
using System.Collections.Generic;


namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Properties
{
    public class AimForTodayProperty : BaseTypeStringObjProperty<HumidityData>
    {
        public static readonly string METADATA_ID = "aimfortoday";
        ApplicationSettings mAppSettings;

        protected override string InternalValue
        {
            get
            {
                // When only one range bound is set, the missing side formats as empty text, which
                // leaves a bare dash on that side.
                if (Obj.AimForToday.HasValue)
                    return string.Format("{0}", GetConvertedValue(Obj.AimForToday));
                else
                    return string.Format("{0} - {1}", GetConvertedValue(Obj.AimForTodayMin), GetConvertedValue(Obj.AimForTodayMax));
            }
            // Writes are ignored, so the value is always derived from the HumidityData aims.
            set
            {

            }
        }

        public AimForTodayProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "summary",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_AimForToday,
                ValueType = DataType.String,
                Precision = 1,
                Unit = new Percent(),
                ReadOnly = true
            };
        }

        public override bool IsEmptyValue()
        {
            // A range counts only when both bounds are present, so a lone min or max is treated as
            // empty.
            if (Obj != null && (Obj.AimForToday.HasValue || (Obj.AimForTodayMax.HasValue && Obj.AimForTodayMin.HasValue)))
                return false;

            return true;
        }

        protected decimal? GetConvertedValue(decimal? value)
        {
            var newValue = value;
            if (value != null && Metadata.Unit != null)
                newValue = Metadata.Unit.GetConvertedValue(value.Value);

            return newValue;
        }

        protected string GetConvertedNumericDisplayValue(decimal? value)
        {
            var newValue = string.Empty;

            // Emptiness is judged on the whole property, not on the value passed in.
            if (IsEmptyValue())
                return "-";

            // Formats with Metadata.Precision, which the constructor sets to 1.
            newValue = DisplayDataHelper.GetNumberDisplayValue(GetConvertedValue(value).GetValueOrDefault(), Metadata.Precision);
            return newValue;
        }

        public override string GetDisplay()
        {
            var value = "-";

            if (!IsEmptyValue())
            {
                // The unit symbol follows each number, so a range shows it twice.
                if (Obj.AimForToday.HasValue)
                    value = string.Format("{0} {1}", GetConvertedNumericDisplayValue(Obj.AimForToday), Metadata.Unit.Symbol);
                else
                    value = string.Format("{0} {1} - {2} {3}", GetConvertedNumericDisplayValue(Obj.AimForTodayMin), Metadata.Unit.Symbol, GetConvertedNumericDisplayValue(Obj.AimForTodayMax), Metadata.Unit.Symbol);
            }

            return value;
        }

    }
}
