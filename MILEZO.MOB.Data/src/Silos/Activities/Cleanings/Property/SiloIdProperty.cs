/*
 * Ties a silo cleaning's SiloId to the silo base property, built with the silo model manager; the
 * base supplies the Metadata that is adjusted here.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class SiloIdProperty : BaseSiloProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "siloid";

        protected override string InternalValue
        {
            get { return Obj.SiloId; }

            set { Obj.SiloId = value; }
        }

        public SiloIdProperty(ITypeObjectPropModelManager<Silo> manager) : base(manager)
        {
            var silociObj = new MILEZO.Shared.Plugins.Main.Silo.SiloCleaningObjectInfo();

            // Required comes from SiloCleaningObjectInfo's SiloId entry.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = silociObj.SiloId.Required;
        }
    }
}
