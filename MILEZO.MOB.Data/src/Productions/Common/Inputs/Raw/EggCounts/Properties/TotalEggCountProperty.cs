/*
 * Exposes an egg-count record's TotalEggCount as a numeric daily-input property with whole-number
 * precision.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts.Properties
{
    public static class TotalEggCountProperty
    {
        public static readonly string METADATA_ID = "totaleggcount";
    }

    public class TotalEggCountProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IEggCount
    {
        /// <summary>
        /// Only the getter touches Obj. The setter has no body, so assigned values are dropped and
        /// the value reflects Obj.TotalEggCount alone.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.TotalEggCount;
            }
            set
            {
            }
        }

        public TotalEggCountProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public TotalEggCountProperty(NumericPropMetadata propMeta)
        {
            // After Init replaces Metadata, Required is taken from the numeric metadata instead of
            // being forced to false as the dead-bird reason properties do, and Min and Max are
            // copied as well.
            Init();
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            // A Precision of 0 means this count carries no decimal places.
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = TotalEggCountProperty.METADATA_ID,
                Name = TotalEggCountProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggCountPropertyName_EggCount),
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_EggCount,
                ValueType = DataType.NumericV2,
                Precision = 0,
            };
        }
    }
}
