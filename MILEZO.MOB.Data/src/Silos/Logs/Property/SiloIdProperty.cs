/*
 * Silo reference property for a log entry, mapping SiloLog.SiloId through BaseSiloProperty.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Logs.Property
{
    public class SiloIdProperty : BaseSiloProperty<SiloLog>
    {
        public SiloIdProperty(ITypeObjectPropModelManager<Silos.Silo> manager)
            : base(manager)
        {
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // Marked required unconditionally, unlike the maintenance variant, which reads its
            // flag from SiloMaintenanceObjectInfo.
            Metadata.Required = true;
        }

        public static readonly string METADATA_ID = "siloid";

        protected override string InternalValue
        {
            get { return Obj.SiloId; }
            set { Obj.SiloId = value; }
        }
    }
}
