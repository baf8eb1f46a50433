/*
 * Keeps a move's location as a hidden Guid property over a string field: reads parse the stored
 * string into a Guid, and writes turn a Guid back into its string form.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class LocationIdProperty
    {
        public static readonly string METADATA_ID = "locationid";
    }

    public class LocationIdProperty<TObj> : BaseTypeGuidObjProperty<TObj>
        where TObj : class, IMove
    {
        protected override Guid? InternalValue
        {
            get { return new Guid(Obj.LocationId); }
            // A null write is stored as Guid.Empty's string, so this property never sets the field
            // to null.
            set { Obj.LocationId = value == null ? Guid.Empty.ToString() : value.Value.ToString(); }
        }

        public LocationIdProperty(ObjectPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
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
