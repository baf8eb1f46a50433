/*
 * Binds a water consumption record's AdditiveComment text as a string property in the daily input
 * category, labelled with the water consumption section name. Init builds the metadata. The
 * string-metadata constructor then adds Required and uses MaxLength as Max.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties
{
	public class AdditiveUsedCommentProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IWaterConsumption
    {
        protected override string InternalValue
        {
            get { return Obj.AdditiveComment; }
            set { Obj.AdditiveComment = value; }
        }

        public AdditiveUsedCommentProperty()
        {
            Init();
        }

        public AdditiveUsedCommentProperty(StringPropMetadata propMeta)
        {
            Init();

            // Placed after Init because Init assigns a new Metadata object. Max receives the text
            // length limit, so a MaxLength of 200 becomes a Max of 200.
            Metadata.Required = propMeta.Required;
            Max = propMeta.MaxLength;
        }

        private void Init()
        {
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = AdditiveUsedCommentProperty.METADATA_ID,
                Name = AdditiveUsedCommentProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumption),
                DisplayName = ProductionsPropertyStrings.WaterConsumptionPropertyName_AdditiveComment,
                ValueType = DataType.String
            };
        }
    }
}
