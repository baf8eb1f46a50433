/*
 * Exposes a move-in's Name as the batch name, an editable string in the batch category whose
 * length limit comes from the string metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class NameProperty
    {
        public static readonly string METADATA_ID = "batchname";
    }

    public class NameProperty<TObj> : BaseTypeStringObjProperty<TObj>
      where TObj : class, IMoveIn
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.Name;
            }
            set
            {
                Obj.Name = value;
            }
        }

        public NameProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Category = "batch",
                Id = NameProperty.METADATA_ID,
                Name = NameProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Batch,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_Name,
                Required = propMeta.Required,
                ValueType = DataType.String
            };

            // MaxLength becomes Max, the length limit of this string property.
            Max = propMeta.MaxLength;
        }

        /// <summary>
        /// Blank names count as empty just like null: "" and "   " return true, while " B1" returns
        /// false because TrimStart leaves "B1".
        /// </summary>
        public override bool IsEmptyValue()
        {
            if (string.IsNullOrEmpty(Value))
                return true;

            return string.IsNullOrEmpty(Value.TrimStart());
        }
    }
}
