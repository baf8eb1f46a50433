/*
 * Feed supplier reference on a component, stored as the supplier id string and built on the feed
 * supplier property base with that model's manager.
 */
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Component;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class FeedSupplierIdProperty : BaseFeedSupplierProperty<Component>
    {
        public static readonly string METADATA_ID = "feedsupplier";

        #region Properties
        protected override string InternalValue
        {
            get
            {
                return Obj.FeedSupplierId;
            }

            set
            {
                Obj.FeedSupplierId = value;
            }
        }
        #endregion

        public FeedSupplierIdProperty(ITypeObjectPropModelManager<FeedSupplier> manager)
            : base(manager)
        {
            // Only Id, Name and Required are changed on the base's Metadata; unlike
            // FarmIdProperty, visibility stays as the base set it.
            var objInfo = new ComponentObjectInfo();
            this.Metadata.Id = METADATA_ID;
            this.Metadata.Name = METADATA_ID;
            this.Metadata.Required = objInfo.FeedSupplierId.Required;
        }

    }
}
