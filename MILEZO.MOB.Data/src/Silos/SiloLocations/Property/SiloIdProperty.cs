/*
 * Links a silo-location record to its silo through a silo reference property backed by the silo
 * model manager passed in.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Plugins.Main.SiloLocation;

namespace MILEZO.MOB.Data.Silos.SiloLocations.Property
{
    public class SiloIdProperty : BaseSiloProperty<SiloLocation>
    {
        public static readonly string METADATA_ID = "siloid";

        protected override string InternalValue
        {
            get => Obj.SiloId;
            set => Obj.SiloId = value;
        }

        public SiloIdProperty(ITypeObjectPropModelManager<Silo> manager) : base(manager)
        {
            var info = new SiloLocationObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // Only the id, name and required flag are set here; the rest of Metadata comes from
            // the base constructor.
            Metadata.Required = info.SiloId.Required;
        }
    }
}
