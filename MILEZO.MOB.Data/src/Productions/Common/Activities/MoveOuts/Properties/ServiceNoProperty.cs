/*
 * Exposes a move-out's ServiceNo as an editable string, with its length limit taken from the
 * string metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class ServiceNoProperty
    {
        public static readonly string METADATA_ID = "serviceno";
    }

    public class ServiceNoProperty<TObj> : BaseTypeStringObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.ServiceNo;
            }
            set
            {
                Obj.ServiceNo = value;
            }
        }

        public ServiceNoProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = ServiceNoProperty.METADATA_ID,
                Name = ServiceNoProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MoveOutPropertyName_ServiceNo,
                Required = propMeta.Required,
                ValueType = DataType.String
            };

            // MaxLength becomes Max, the length limit of this string property.
            Max = propMeta.MaxLength;
        }

        /// <summary>
        /// Null, empty and whitespace-only text all count as empty: "  " trims to nothing and
        /// returns true, while " S12" trims to "S12" and returns false.
        /// </summary>
        public override bool IsEmptyValue()
        {
            if (string.IsNullOrEmpty(Value))
                return true;

            return string.IsNullOrEmpty(Value.TrimStart());
        }
    }
}
