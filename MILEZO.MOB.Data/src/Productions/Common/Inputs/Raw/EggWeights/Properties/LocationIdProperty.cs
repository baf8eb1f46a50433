/*
 * Binds an egg weight record's LocationId string as a hidden property. Its metadata declares a
 * Guid value type, no display name, and a Required flag taken from the supplied object metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights.Properties
{
    public static class LocationIdProperty
    {
        public static readonly string METADATA_ID = "locationid";
    }

    public class LocationIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IEggWeight
    {
        protected override string InternalValue
        {
            get { return Obj.LocationId; }
            set { Obj.LocationId = value; }
        }

        public LocationIdProperty(ObjectPropMetadata propMeta)
        {
            // Visible is false and DisplayName is empty, so the field travels with the record
            // without being labelled for entry.
            Metadata = new ObjMetadata
            {
                Id = LocationIdProperty.METADATA_ID,
                Name = LocationIdProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = propMeta.Required
            };
        }
    }
}
