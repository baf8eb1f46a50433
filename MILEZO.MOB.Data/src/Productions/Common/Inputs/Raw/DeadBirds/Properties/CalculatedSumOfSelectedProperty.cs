/*
 * Exposes a dead-bird record's SumOfSelectedCount as a hidden, read-only numeric property in the
 * daily-input category.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class CalculatedSumOfSelectedProperty
    {
        public static readonly string METADATA_ID = "calculatedsumofselected";
    }

    public class CalculatedSumOfSelectedProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Values come from Obj.SumOfSelectedCount. The setter has no body, so any assignment is
        /// dropped, in line with ReadOnly in the metadata, and the value follows only the object's
        /// own count.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.SumOfSelectedCount;
            }
            set
            {
            }
        }

        public CalculatedSumOfSelectedProperty()
        {
            Init();
        }

        /// <summary>
        /// There is no constructor taking numeric metadata, so this property never gets a Min, a
        /// Max or a Required override.
        /// </summary>
        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = CalculatedSumOfSelectedProperty.METADATA_ID,
                Name = CalculatedSumOfSelectedProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.DeadBirdPropertyName_DeadBird),
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_SumOfSelected,
                ValueType = DataType.NumericV2,
                ReadOnly = true,
                Visible = false,
            };
        }
    }
}
