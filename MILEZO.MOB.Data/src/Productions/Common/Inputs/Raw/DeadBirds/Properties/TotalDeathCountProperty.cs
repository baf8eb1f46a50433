/*
 * Shows a dead-bird record's total death count as a read-only numeric value in the daily-input
 * category. It reads Obj.TotalDeath and discards writes. Unlike the reason counts, its metadata
 * does not set Visible to false.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class TotalDeathCountProperty
    {
        public static readonly string METADATA_ID = "totaldeathcount";
    }

    public class TotalDeathCountProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override decimal? InternalValue
        {
            get { return Obj.TotalDeath; }
            // The empty setter ignores any assigned value, so the count changes only when
            // Obj.TotalDeath does.
            set { }
        }

        public TotalDeathCountProperty()
        {
            Init();
        }

        public TotalDeathCountProperty(NumericPropMetadata propMeta)
        {
            Init();

            // Required is forced to false, while the range comes from settings.
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            // DisplayCategory formats the daily-input category string with the dead-bird name as
            // its argument, and Precision 0 marks the count as a whole number.
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = TotalDeathCountProperty.METADATA_ID,
                Name = TotalDeathCountProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.DeadBirdPropertyName_DeadBird),
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyName_DeathCount,
                ValueType = DataType.NumericV2,
                Precision = 0
            };
        }
    }
}
