/*
 * Exposes a move-in's delivery note number as an editable string in the delivery category, with
 * its length limit taken from the supplied string metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class DeliveryNoteNoProperty
    {
        public static readonly string METADATA_ID = "deliverynoteno";
    }

    public class DeliveryNoteNoProperty<TObj> : BaseTypeStringObjProperty<TObj>
      where TObj : class, IMoveIn
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.DeliveryNoteNo;
            }

            set
            {
                Obj.DeliveryNoteNo = value;
            }
        }

        public DeliveryNoteNoProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Category = "delivery",
                Id = DeliveryNoteNoProperty.METADATA_ID,
                Name = DeliveryNoteNoProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_DeliveryNoteNo,
                Required = propMeta.Required,
                ValueType = DataType.String
            };

            // MaxLength from the metadata becomes Max, the length limit of this string property.
            Max = propMeta.MaxLength;
        }

        /// <summary>
        /// Treats null, empty and whitespace-only text alike: after TrimStart, "   " becomes empty
        /// and returns true, while "  A1" becomes "A1" and returns false.
        /// </summary>
        public override bool IsEmptyValue()
        {
            if (string.IsNullOrEmpty(Value))
                return true;

            return string.IsNullOrEmpty(Value.TrimStart());
        }
    }
}
