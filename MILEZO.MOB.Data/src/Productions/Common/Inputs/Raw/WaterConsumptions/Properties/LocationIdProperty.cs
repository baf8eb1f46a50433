/*
 * Binds a water consumption record's LocationId string as a hidden property with a Guid value type
 * and no display name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties
{
    public static class LocationIdProperty
    {
        public static readonly string METADATA_ID = "locationid";
    }

    public class LocationIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IWaterConsumption
    {
        protected override string InternalValue
        {
            get { return Obj.LocationId; }
            set { Obj.LocationId = value; }
        }

        public LocationIdProperty()
        {
            // No Required value is set here, so it keeps the ObjMetadata default. This constructor
            // takes no metadata that could change it.
            Metadata = new ObjMetadata
            {
                Id = LocationIdProperty.METADATA_ID,
                Name = LocationIdProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
