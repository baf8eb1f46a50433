/*
 * Exposes a move-out's ReceiptNo as an editable string, with its length limit taken from the
 * string metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class ReceiptNoProperty
    {
        public static readonly string METADATA_ID = "receiptno";
    }

    public class ReceiptNoProperty<TObj> : BaseTypeStringObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.ReceiptNo;
            }
            set
            {
                Obj.ReceiptNo = value;
            }
        }

        public ReceiptNoProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = ReceiptNoProperty.METADATA_ID,
                Name = ReceiptNoProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MoveOutPropertyName_ReceiptNo,
                Required = propMeta.Required,
                ValueType = DataType.String
            };

            // MaxLength becomes Max, the length limit of this string property.
            Max = propMeta.MaxLength;
        }

        /// <summary>
        /// Null, empty and whitespace-only text all count as empty: "  " trims to nothing and
        /// returns true, while " R7" trims to "R7" and returns false.
        /// </summary>
        public override bool IsEmptyValue()
        {
            if (string.IsNullOrEmpty(Value))
                return true;

            return string.IsNullOrEmpty(Value.TrimStart());
        }
    }
}
