/*
 * Links a treatment's veterinarian to a master-data lookup. BaseVeterinarianProperty, built on the
 * given manager, supplies the metadata object, and this class keeps the chosen id in
 * VeterinarianId.
 */
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class VeterinarianIdProperty
    {
        public static readonly string METADATA_ID = "veterinarianid";
    }

    public class VeterinarianIdProperty<TObj> : BaseVeterinarianProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override string InternalValue
        {
            // The id string passes through unchanged.
            get { return Obj.VeterinarianId; }
            set { Obj.VeterinarianId = value; }
        }

        public VeterinarianIdProperty(ITypeObjectPropModelManager<Veterinarian> manager, ObjectPropMetadata propMeta) :
            base(manager)
        {
            // Metadata exists once the base constructor has run, so only the id, name, display
            // name and required flag are replaced.
            Metadata.Id = VeterinarianIdProperty.METADATA_ID;
            Metadata.Name = VeterinarianIdProperty.METADATA_ID;
            Metadata.DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_Veterinarian;
            Metadata.Required = propMeta.Required;
        }
    }
}
