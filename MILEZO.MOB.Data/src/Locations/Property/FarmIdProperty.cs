/*
 * Exposes a Location's FarmId through BaseFarmProperty, which receives the farm model manager
 * passed in.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Property
{
    public class FarmIdProperty : BaseFarmProperty<Location>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get
            {
                return Obj.FarmId;
            }
            set
            {
                Obj.FarmId = value;
            }
        }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            LocationObjectInfo locationMetadata = new LocationObjectInfo();

            // Edits the Metadata that already exists in place instead of replacing it, so any
            // settings not changed here stay as the base class left them.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = locationMetadata.FarmId.Required;
        }
    }
}
