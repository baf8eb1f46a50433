/*
 * Binds a water consumption record's WaterTreatmentComment text as a string property in the daily
 * input category, labelled with the water consumption section name. Init builds the metadata. The
 * string-metadata constructor then adds Required and uses MaxLength as Max.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties
{
    public static class WaterTreatmentCommentProperty
    {
        public static readonly string METADATA_ID = "watertreatmentcomment";
    }

    public class WaterTreatmentCommentProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IWaterConsumption
    {
        protected override string InternalValue
        {
            get { return Obj.WaterTreatmentComment; }
            set { Obj.WaterTreatmentComment = value; }
        }

        public WaterTreatmentCommentProperty()
        {
            Init();
        }

        public WaterTreatmentCommentProperty(StringPropMetadata propMeta)
        {
            Init();

            // Both assignments follow Init because Init assigns a new Metadata object that would
            // overwrite them. Max holds the text length limit taken from MaxLength.
            Metadata.Required = propMeta.Required;
            Max = propMeta.MaxLength;
        }

        private void Init()
        {
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = WaterTreatmentCommentProperty.METADATA_ID,
                Name = WaterTreatmentCommentProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumption),
                DisplayName = ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterTreatmentComment,
                ValueType = DataType.String
            };
        }
    }
}
