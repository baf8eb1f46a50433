/*
 * Reports how far today's humidity sits from today's aim, as a read-only signed percent value.
 * Against a single aim it is the plain difference. Against a range it is the distance to the bound
 * that was crossed, and there is no value while humidity is inside the range.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using System;


namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Properties
{
    public class OffsetProperty : BaseTypeNumericObjProperty<HumidityData>
    {
        public static readonly string METADATA_ID = "offset";

        protected override decimal? InternalValue
        {
            get
            {
                decimal? value = null;

                if (Obj.AimForToday.HasValue)
                {
                    // For example, today 65 and aim 60 gives 5.
                    value = Obj.ModelData.Model.TodayHumidity - Obj.AimForToday;
                }
                else if (Obj.AimForTodayMin.HasValue)
                {
                    // A min without a max yields no value.
                    if (Obj.AimForTodayMax.HasValue)
                    {
                        // For example, with a range of 60–70, today 55 gives -5, today 75 gives 5,
                        // and today 65 leaves the value null.
                        if (Obj.ModelData.Model.TodayHumidity < Obj.AimForTodayMin)
                            value = Obj.ModelData.Model.TodayHumidity - Obj.AimForTodayMin;
                        else if (Obj.ModelData.Model.TodayHumidity > Obj.AimForTodayMax)
                            value = Obj.ModelData.Model.TodayHumidity - Obj.AimForTodayMax;
                    }
                }

                return value;
            }
            // Writes are ignored, so the offset is always computed.
            set
            {

            }
        }

        public OffsetProperty()
        {
            Metadata = new ObjMetadata()
            {
                Category = "summary",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_Deviation,
                ValueType = DataType.Numeric,
                Precision = 1,
                Unit = new Percent(),
                ReadOnly = true
            };
        }

        public override string GetDisplay()
        {
            var val = GetConvertedNumericDisplayValueWithUnit();

            var sign = string.Empty;
            // Only values above zero get a leading "+"; zero and negatives get no added sign.
            if (ConvertedNumericValue != 0 && ConvertedNumericValue > 0)
                sign = "+";

            return string.Format("{0}{1}", sign, val);
        }
    }
}
