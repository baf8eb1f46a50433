/*
 * Exposes a move-in's ParentBatchNumber as an editable string in the delivery category, with its
 * length limit taken from the string metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class ParentBatchNumberProperty
    {
        public static readonly string METADATA_ID = "parentbatchnumber";
    }

    public class ParentBatchNumberProperty<TObj> : BaseTypeStringObjProperty<TObj>
      where TObj : class, IMoveIn
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.ParentBatchNumber;
            }

            set
            {
                Obj.ParentBatchNumber = value;
            }
        }

        public ParentBatchNumberProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Category = "delivery",
                Id = ParentBatchNumberProperty.METADATA_ID,
                Name = ParentBatchNumberProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_ParentAnimalBatchNumber,
                Required = propMeta.Required,
                ValueType = DataType.String
            };

            // There is no IsEmptyValue override here, so whitespace-only text counts as empty only
            // if the base class treats it so.
            Max = propMeta.MaxLength;
        }
    }
}
