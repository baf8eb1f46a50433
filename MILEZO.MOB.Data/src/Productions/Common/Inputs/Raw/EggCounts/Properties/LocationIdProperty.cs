/*
 * Exposes an egg-count record's LocationId string as a hidden property whose metadata marks it as
 * a Guid, passing reads and writes straight to the wrapped object.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts.Properties
{
    public static class LocationIdProperty
    {
        public static readonly string METADATA_ID = "locationid";
    }

    public class LocationIdProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IEggCount
    {
        protected override string InternalValue
        {
            get
            {
                return Obj.LocationId;
            }
            set
            {
                Obj.LocationId = value;
            }
        }

        /// <summary>
        /// Used for Property List
        /// </summary>
        public LocationIdProperty(ObjectPropMetadata propMeta)
        {
            // Required is taken from the supplied metadata. This is the only constructor, so
            // property metadata is needed to create one.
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
