/*
 * Exposes a weight record's UniformityPercentage as a numeric property measured in percent and
 * shown to one decimal place. Init builds the metadata. The constructor taking numeric metadata
 * then copies its Required flag and its Min and Max bounds, which must come after Init because
 * Init replaces Metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties
{
    public static class UniformityPercentageProperty
    {
        #region Constants

        public static readonly string METADATA_ID = "uniformitypercentage";

        #endregion
    }
    public class UniformityPercentageProperty<TObj>: BaseTypeNumericObjProperty<TObj> where TObj: class, IWeight
    {
        #region Properties

        protected override decimal? InternalValue
        {
            get { return Obj.UniformityPercentage; }
            set { Obj.UniformityPercentage = value; }
        }

        #endregion

        #region Constructors

        public UniformityPercentageProperty()
        {
            Init();
        }

        public UniformityPercentageProperty(NumericPropMetadata propMeta)
        {
            Init();
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            // The display category is filled with the weight name, the same arguments
            // WeightProperty uses, so both properties get identical display category text.
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = UniformityPercentageProperty.METADATA_ID,
                Name = UniformityPercentageProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WeightPropertyName_Weight),
                DisplayName = ProductionsPropertyStrings.WeightPropertyName_Uniformity,
                Precision = 1,
                ValueType = DataType.NumericV2,
                Unit = new Percent()
            };
        }
        #endregion
    }
}
