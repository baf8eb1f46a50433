/*
 * Maps a campylobacter record's LocationId string to a property whose metadata marks it as a
 * hidden, Guid-typed value with no display name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters.Properties
{
    public static class LocationIdProperty
    {
        public static readonly string METADATA_ID = "locationid";
    }

    public class LocationIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, ICampylobacter
    {
        /// <summary>
        /// The value is kept as a string on the object, even though the metadata declares its value
        /// type as Guid.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.LocationId; }
            set { Obj.LocationId = value; }
        }

        public LocationIdProperty(ObjectPropMetadata propMeta)
        {
            // Visible is false and DisplayName is empty; only requiredness comes from propMeta.
            Metadata = new ObjMetadata
            {
                Id = LocationIdProperty.METADATA_ID,
                Name = LocationIdProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = propMeta.Required,
            };
        }
    }

}
