/*
 * Boolean descriptor for the record's InputByClassification flag, shown in the egg-count
 * daily-input category with localised No and Yes labels.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class ByClassificationProperty : BaseTypeBooleanObjProperty<LayerCommercialEggCount>
    {
        #region Constructors

        public ByClassificationProperty(bool byEmail = true)
        {
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggCountPropertyName_EggCount),
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_ByClassification,
                ValueType = DataType.Boolean
            };

            // The labels are stored in the order No, then Yes. BoolDisplay returns this same array
            // instance on every call.
            mBoolDisplay = new string[] { DataStrings.BooleanPropertyValue_No, DataStrings.BooleanPropertyValue_Yes };
        }

        #endregion Constructors

        #region Overrides

        private string[] mBoolDisplay;

        public override string[] BoolDisplay
        {
            get { return mBoolDisplay; }
        }

        #endregion Overrides

        #region Obj Properties

        /// <summary>
        /// The flag is nullable. CalculatedTotalProperty only totals the per-class sums when the
        /// flag is exactly true. When it is null, the total behaves as if the flag were false and
        /// uses the general Class A and Class B fields instead.
        /// </summary>
        protected override bool? InternalValue
        {
            get { return Obj.InputByClassification; }
            set { Obj.InputByClassification = value; }
        }
        
        #endregion Obj Properties

        #region Metadata

        /// <summary>
        /// This one id serves as both the Id and the Name of the metadata.
        /// </summary>
        public static readonly string METADATA_ID = "byclassification";

        #endregion Metadata
    }
}
