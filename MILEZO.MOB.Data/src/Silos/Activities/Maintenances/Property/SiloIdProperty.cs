/*
 * Silo reference property for a maintenance entry, reading and writing its SiloId string through
 * BaseSiloProperty.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances.Property
{
    public class SiloIdProperty : BaseSiloProperty<SiloMaintenance>
    {
        public SiloIdProperty(ITypeObjectPropModelManager<Silos.Silo> manager)
            : base(manager)
        {
            var info = new SiloMaintenanceObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // Whether a silo must be chosen follows SiloMaintenanceObjectInfo; other metadata set
            // by the base constructor is kept.
            Metadata.Required = info.SiloId.Required;
        }

        public static readonly string METADATA_ID = "siloid";

        protected override string InternalValue
        {
            get { return Obj.SiloId; }
            set { Obj.SiloId = value; }
        }
    }
}
