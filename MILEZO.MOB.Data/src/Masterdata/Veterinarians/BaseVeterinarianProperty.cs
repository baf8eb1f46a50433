/*
 * Base for properties whose value is a Veterinarian object. It fixes the resource id to the
 * veterinarians path, sets object-typed metadata with the veterinarian display name, and shows a
 * referenced veterinarian by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians
{
    public abstract class BaseVeterinarianProperty<TObj> : BaseTypeObjectObjProperty<TObj, Veterinarian> where TObj : class
    {
        public override string ResourceId
        {
            get
            {
                return "masterdata/veterinarians";
            }
        }

        protected BaseVeterinarianProperty(ITypeObjectPropModelManager<Veterinarian> manager) : base(manager)
        {
            // The base constructor runs before a derived constructor body, so subclasses get this
            // Metadata instance already built and can adjust it.
            Metadata = new ObjMetadata()
            {
                DisplayName = MasterDataPropertyStrings.VeterinarianPropertyName,
                ValueType = DataType.Object,
            };
        }

        protected override string GetString(Veterinarian obj)
        {
            // A missing veterinarian is shown as "-" instead of an empty text.
            if (obj != null)
            {
                return obj.Name;
            }
            return "-";
        }
    }
}
