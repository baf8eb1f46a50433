/*
 * Binds a feed delivery's FeedSupplierId to the feed-supplier reference property base, which is
 * given the supplier model manager. The constructor edits the Metadata object the base created,
 * setting its id and name to "feedsupplier". The required flag comes from the shared feed delivery
 * object info.
 */
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;
using ShareCoreObjInfo = MILEZO.Shared.Plugins.Main.Silo.SiloFeedDeliveryObjectInfo;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class FeedSupplierIdProperty : BaseFeedSupplierProperty<SiloFeedDelivery>
    {
        /// <summary>
        /// The metadata identifier
        /// </summary>
        public static readonly string METADATA_ID = "feedsupplier";

        /// <inheritdoc />
        protected override string InternalValue
        {
            get { return Obj.FeedSupplierId; }
            set { Obj.FeedSupplierId = value; }
        }

        /// <inheritdoc />
        public FeedSupplierIdProperty(ITypeObjectPropModelManager<FeedSupplier> manager) : base(manager)
        {
            var metadataInfo = new ShareCoreObjInfo();
            
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = metadataInfo.FeedSupplierId.Required;
        }
    }
}
