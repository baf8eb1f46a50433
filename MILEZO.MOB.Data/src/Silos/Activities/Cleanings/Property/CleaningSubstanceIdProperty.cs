/*
 * Links a silo cleaning's CleaningSubstanceId to the cleaning-substance base property, which
 * receives the substance model manager; only the id, name and Required flag are set here.
 */
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class CleaningSubstanceIdProperty : BaseCleaningSubstanceProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "cleaningsubstance";

        protected override string InternalValue
        {
            get { return Obj.CleaningSubstanceId; }

            set { Obj.CleaningSubstanceId = value; }
        }

        public CleaningSubstanceIdProperty(ITypeObjectPropModelManager<CleaningSubstance> manager) : base(manager)
        {
            var silociObj = new MILEZO.Shared.Plugins.Main.Silo.SiloCleaningObjectInfo();

            // Edits the Metadata the base constructor built rather than replacing it, so the
            // base's other metadata settings stay in place.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = silociObj.CleaningSubstanceId.Required;
        }
    }
}
