/*
 * Binds a vaccination's veterinarian id string to the veterinarian property type backed by the
 * given master-data manager. It then edits that type's metadata in place for the id, name, label
 * and required flag.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class VeterinarianIdProperty
    {
        public static readonly string METADATA_ID = "veterinarianid";
    }

    public class VeterinarianIdProperty<TObj> : Data.Masterdata.Veterinarians.BaseVeterinarianProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override string InternalValue
        {
            get { return Obj.VeterinarianId; }
            set { Obj.VeterinarianId = value; }
        }

        public VeterinarianIdProperty(ITypeObjectPropModelManager<Data.Masterdata.Veterinarians.Veterinarian> manager, ObjectPropMetadata propMeta)
            : base(manager)
        {
            // These assignments rely on the base constructor having created Metadata. Unlike
            // VaccineIdProperty, this one replaces the label with the vaccination-specific one.
            Metadata.Id = VeterinarianIdProperty.METADATA_ID;
            Metadata.Name = VeterinarianIdProperty.METADATA_ID;
            Metadata.DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_Veterinarian;
            Metadata.Required = propMeta.Required;
        }
    }
}
