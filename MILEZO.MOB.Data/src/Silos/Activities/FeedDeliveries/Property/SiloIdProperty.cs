/*
 * Binds a feed delivery's SiloId to the silo-reference property base, which is given the silo
 * model manager. The constructor edits the Metadata object the base already created. It sets only
 * the id, the name and the required flag, and the required flag comes from the shared feed
 * delivery object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using ShareCoreObjInfo = MILEZO.Shared.Plugins.Main.Silo.SiloFeedDeliveryObjectInfo;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class SiloIdProperty : BaseSiloProperty<SiloFeedDelivery>
    {
        /// <summary>
        /// The metadata identifier
        /// </summary>
        public static readonly string METADATA_ID = "siloid";

        /// <inheritdoc />
        protected override string InternalValue
        {
            get { return Obj.SiloId; }
            set { Obj.SiloId = value; }
        }

        /// <inheritdoc />
        public SiloIdProperty(ITypeObjectPropModelManager<Silo> manager) : base(manager)
        {
            var metadataInfo = new ShareCoreObjInfo();
            
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = metadataInfo.SiloId.Required;
        }
    }
}
