/*
 * Binds a feed consumption record's Comment text as a string property in the daily input category,
 * labelled with the feed consumption section name. Init builds the metadata. The string-metadata
 * constructor then applies Required and uses MaxLength as the property's Max.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties
{
    public static class CommentProperty
    {
        public static readonly string METADATA_ID = "comment";
    }

    public class CommentProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IFeedConsumption
    {
        protected override string InternalValue
        {
            get { return Obj.Comment; }
            set { Obj.Comment = value; }
        }

        public CommentProperty()
        {
            Init();
        }

        public CommentProperty(StringPropMetadata propMeta)
        {
            Init();

            // Both assignments follow Init because Init assigns a fresh Metadata object. Max here
            // holds the text length limit taken from MaxLength.
            Metadata.Required = propMeta.Required;
            Max = propMeta.MaxLength;
        }

        private void Init()
        {
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = CommentProperty.METADATA_ID,
                Name = CommentProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.FeedConsumptionPropertyName_FeedConsumption),
                DisplayName = ProductionsPropertyStrings.FeedConsumptionPropertyName_Comment,
                ValueType = DataType.String
            };
        }
    }
}
