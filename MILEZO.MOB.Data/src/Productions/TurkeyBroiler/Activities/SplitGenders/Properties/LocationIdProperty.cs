/*
 * Binds a split-gender record's LocationId string to a property whose metadata declares a Guid
 * type. Reads and writes go straight to Obj.LocationId, and only the Required flag is taken from
 * the supplied metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<TurkeyBroilerSplitGender>
    {
        public static readonly string METADATA_ID = "locationid";
        
        protected override string InternalValue
        {
            get => Obj.LocationId;
            set => Obj.LocationId = value;
        }
        
        public LocationIdProperty(ObjectPropMetadata propMeta)
        {
            // The property is hidden and has an empty display name, so the location travels with
            // the record without being shown as a field.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = propMeta.Required
            };
        }
    }
}
