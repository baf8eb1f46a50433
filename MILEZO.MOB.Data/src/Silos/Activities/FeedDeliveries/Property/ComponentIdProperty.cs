/*
 * Binds a feed delivery's ComponentId to the component-reference property base, which is given the
 * component model manager. The constructor edits the Metadata object the base already created. It
 * changes only the id, the name and the required flag, and the required flag comes from the shared
 * feed delivery object info.
 */
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Property;
using ShareCoreObjInfo = MILEZO.Shared.Plugins.Main.Silo.SiloFeedDeliveryObjectInfo;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class ComponentIdProperty : BaseComponentProperty<SiloFeedDelivery>
    {
        /// <summary>
        /// The metadata identifier
        /// </summary>
        public static readonly string METADATA_ID = "componentid";

        /// <inheritdoc />
        protected override string InternalValue
        {
            get { return Obj.ComponentId; }
            set { Obj.ComponentId = value; }
        }

        /// <inheritdoc />
        public ComponentIdProperty(ITypeObjectPropModelManager<Component> manager) : base(manager)
        {
            var metadataInfo = new ShareCoreObjInfo();
            
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = metadataInfo.ComponentId.Required;
        }
    }
}
