/*
 * Exposes a weight record's Comment as a string property in the daily-input category. Both
 * constructors build the metadata in Init. The one taking string metadata then copies its Required
 * flag and uses its MaxLength as the base's Max, so the parameterless one leaves Max at whatever
 * the base starts with.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties
{
    public static class CommentProperty
    {
        #region Constants

        public static readonly string METADATA_ID = "comment";

        #endregion
    }
    public class CommentProperty<TObj>: BaseTypeStringObjProperty<TObj> where TObj: class, IWeight
    {
        #region Properties

        protected override string InternalValue
        {
            get { return Obj.Comment; }
            set { Obj.Comment = value; }
        }

        #endregion

        #region Constructors

        public CommentProperty()
        {
            Init();
        }
        public CommentProperty(StringPropMetadata propMeta)
        {
            Init();
            Metadata.Required = propMeta.Required;
            Max = propMeta.MaxLength;
        }

        private void Init()
        {
            // The display category is the daily-input category template filled with the comment's
            // own display name.
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = CommentProperty.METADATA_ID,
                Name = CommentProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WeightPropertyName_Comment),
                DisplayName = ProductionsPropertyStrings.WeightPropertyName_Comment,
                ValueType = DataType.String
            };
        }
        #endregion
    }
}
