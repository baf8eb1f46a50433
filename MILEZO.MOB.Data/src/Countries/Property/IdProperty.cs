/*
 * Exposes a Country's id as a plain string property. Unlike the batch reminder id, it is typed
 * String rather than Guid and is not marked hidden.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Countries.Property
{
    public class IdProperty : BaseTypeStringObjProperty<Country>
    {
        /// <summary>
        /// Shares the id value with the batch reminder IdProperty; the two classes are told apart
        /// by namespace.
        /// </summary>
        public static readonly string METADATA_ID = "id";

        protected override string InternalValue
        {
            get
            {
                return Obj.Id;
            }
            set
            {
                Obj.Id = value;
            }
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.String
            };
        }
    }
}
