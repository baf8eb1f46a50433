/*
 * Exposes a dead-bird record's SumOfDeadCount as a hidden, read-only numeric property in the
 * daily-input category.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class CalculatedSumOfDeadProperty
    {
        public static readonly string METADATA_ID = "calculatedsumofdead";
    }

    public class CalculatedSumOfDeadProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Values come from Obj.SumOfDeadCount. The empty setter discards any assignment, which
        /// matches ReadOnly in the metadata, so the value changes only when the object's own count
        /// changes.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.SumOfDeadCount;
            }
            set
            {
            }
        }

        public CalculatedSumOfDeadProperty()
        {
            Init();
        }

        /// <summary>
        /// There is no constructor taking numeric metadata, so no Min or Max is ever set on this
        /// property.
        /// </summary>
        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = CalculatedSumOfDeadProperty.METADATA_ID,
                Name = CalculatedSumOfDeadProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.DeadBirdPropertyName_DeadBird),
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_SumOfDead,
                ValueType = DataType.NumericV2,
                ReadOnly = true,
                Visible = false,
            };
        }
    }
}
