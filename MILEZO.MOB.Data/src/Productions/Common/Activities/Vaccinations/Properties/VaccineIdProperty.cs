/*
 * Binds a vaccination's vaccine id string to the vaccine property type backed by the given
 * master-data manager. Of the metadata that type sets up, it changes only the id, name and
 * required flag.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class VaccineIdProperty
    {
        public static readonly string METADATA_ID = "vaccineid";
    }

    public class VaccineIdProperty<TObj> : Data.Masterdata.Vaccines.BaseVaccineProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override string InternalValue
        {
            get { return Obj.VaccineId; }
            set { Obj.VaccineId = value; }
        }

        public VaccineIdProperty(ITypeObjectPropModelManager<Data.Masterdata.Vaccines.Vaccine> manager, ObjectPropMetadata propMeta)
            : base(manager)
        {
            // No DisplayName is assigned here, so the label stays whatever Metadata held after the
            // base constructor.
            Metadata.Id = VaccineIdProperty.METADATA_ID;
            Metadata.Name = VaccineIdProperty.METADATA_ID;
            Metadata.Required = propMeta.Required;
        }
    }
}
