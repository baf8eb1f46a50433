/*
 * Links a treatment's medicament to a master-data lookup. BaseMedicamentProperty, built on the
 * given manager, supplies the metadata, and this class keeps the chosen id string in MedicamentId.
 */
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class MedicamentIdProperty
    {
        public static readonly string METADATA_ID = "medicamentid";
    }

    public class MedicamentIdProperty<TObj> : BaseMedicamentProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override string InternalValue
        {
            get { return Obj.MedicamentId; }
            set { Obj.MedicamentId = value; }
        }

        public MedicamentIdProperty(ITypeObjectPropModelManager<Medicament> manager, ObjectPropMetadata propMeta) :
            base(manager)
        {
            // Only the id, name and required flag are overwritten; no display name is set here, so
            // the one the base set stays.
            Metadata.Id = MedicamentIdProperty.METADATA_ID;
            Metadata.Name = MedicamentIdProperty.METADATA_ID;
            Metadata.Required = propMeta.Required;
        }
    }
}
