/*
 * Exposes a climate value's HumidityMax as a numeric property shown in percent with one decimal
 * place, limited to 0 through 100.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.CurveProfiles.ClimateValues.Property
{
    public class HumidityMaxProperty : BaseTypeNumericObjProperty<CurveClimateValue>
    {
        public static readonly string METADATA_ID = "humiditymax";

        protected override decimal? InternalValue
        {
            get { return Obj.HumidityMax; }
            // A null input is stored as 0, because the model field is not nullable.
            set { Obj.HumidityMax = value == null ? 0 : (decimal)value; }
        }

        public HumidityMaxProperty()
        {
            // Upper bound of the allowed range; the lower bound is 0.
            var max = 100;

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Numeric,
                Precision = 1,
                Unit = new Percent()
            };

            ConvertedMin = 0;
            ConvertedMax = max;
        }

        public override string GetDisplay()
        {
            return GetConvertedNumericDisplayValue();
        }
    }
}
