/*
 * Exposes LightInput.LocationId as a guid-typed property while the value stays a plain string;
 * only the required flag comes from the metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.LightInputs.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<LightInput>
    {
        public static readonly string METADATA_ID = "locationid";
        protected override string InternalValue
        {
            // No parsing happens in either direction, so any string, null included, is stored and
            // returned as given.
            get => Obj.LocationId;
            set => Obj.LocationId = value;
        }

        public LocationIdProperty(ObjectPropMetadata propMeta) : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.LightInputPropertyName_LocationId,
                ValueType = DataType.Guid,
                Required = propMeta.Required
            };
        }
    }
}
