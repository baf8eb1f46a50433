/*
 * Binds a fill level's SiloId to the shared silo property base, which receives the silo manager.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels.Property
{
    public class SiloIdProperty : BaseSiloProperty<SiloFillLevel>
    {
        public static readonly string METADATA_ID = "siloid";

        protected override string InternalValue
        {
            get { return Obj.SiloId; }
            set { Obj.SiloId = value; }
        }

        public SiloIdProperty(ITypeObjectPropModelManager<Silo> manager) : base(manager)
        {
            var objInfo = new SiloFillLevelObjectInfo();
            // The base constructor has already built Metadata, so only its id, name and required
            // flag are overwritten here.
            Metadata.Id = METADATA_ID;
            Metadata.Name = Property.SiloIdProperty.METADATA_ID;
            Metadata.Required = objInfo.SiloId.Required;
        }
    }
}
