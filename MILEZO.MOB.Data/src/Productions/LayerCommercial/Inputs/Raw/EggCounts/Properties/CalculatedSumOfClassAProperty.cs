/*
 * Read-only, hidden numeric descriptor that exposes the record's precomputed SumOfClassACount in
 * the egg-count daily-input category.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class CalculatedSumOfClassAProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        #region Properties

        protected override decimal? InternalValue
        {
            get { return Obj.SumOfClassACount; }
            // Assignments through this descriptor are dropped without error, so the value only
            // changes when the record itself updates SumOfClassACount. The metadata also marks the
            // descriptor as ReadOnly.
            set { /*do nothing*/ }
        }

        #endregion Properties

        #region Constructors

        public CalculatedSumOfClassAProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// The sum is hidden from display. CalculatedTotalProperty still reads the same
        /// SumOfClassACount when input is by classification, so it does reach the visible total.
        /// </summary>
        private void Init()
        {
            //Metadata
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggCountPropertyName_EggCount),
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_SumOfClassA,
                ValueType = DataType.NumericV2,
                ReadOnly = true,
                Visible = false
            };
        }

        #endregion Constructors

        #region Metadata

        public static readonly string METADATA_ID = "calculatedsumofclassa";

        #endregion Metadata
    }
}
