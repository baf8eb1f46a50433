/*
 * Shows how far the day's deaths differ from the aim, as a read-only summary number. The deviation
 * is the model's TotalDeath minus the record's AimForToday, and it is null when either value is
 * missing. GetDisplay formats the value with its unit and puts a "+" in front of positive results.
 */
using System;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Properties
{
    public static class OffsetProperty
    {
        #region Attributes

        public static readonly string METADATA_ID = "offset";
        #endregion
    }

    public class OffsetProperty<TObj> : BaseTypeNumericObjProperty<DeadBirdData<TObj>> where TObj : IDeadBird
    {
        protected override decimal? InternalValue
        {
            get
            {
               decimal? deadBirds = Obj.ModelData.Model.TotalDeath;
               decimal? aimForToday = Obj.AimForToday;
                if (!deadBirds.HasValue || !aimForToday.HasValue)
                {
                    return null;
                }

                // For example, 8 deaths against an aim of 5 gives 3, and 4 deaths against 5 gives
                // -1.
                return deadBirds - aimForToday;
            }

            // Assignments are ignored, because the deviation is always derived.
            set { }
        }

        #region Constructors

        public OffsetProperty()
        {
            this.Metadata = new ObjMetadata
            {
                Category = "summary",
                Id = OffsetProperty.METADATA_ID,
                Name = OffsetProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_Deviation,
                ValueType = DataType.Numeric,
                ReadOnly = true
            };
        }
        #endregion
        public override string GetDisplay()
        {
            string number = this.GetConvertedNumericDisplayValueWithUnit();

            string prefix = string.Empty;
            // The check uses the converted value. Only values above zero get a "+"; zero and
            // negative results are shown without an added prefix.
            if (this.ConvertedNumericValue > 0)
            {
                prefix = "+";
            }

            return $"{prefix}{number}";
        }
    }
}
