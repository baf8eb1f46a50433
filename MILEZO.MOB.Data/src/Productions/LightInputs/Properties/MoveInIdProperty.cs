/*
 * Exposes LightInput.MoveInId as a guid-typed property while the value stays a plain string; only
 * the required flag comes from the metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.LightInputs.Properties
{
    public class MoveInIdProperty : BaseTypeStringObjProperty<LightInput>
    {
        public static readonly string METADATA_ID = "moveinid";
        protected override string InternalValue
        {
            // No parsing happens in either direction, so any string, null included, is stored and
            // returned as given.
            get => Obj.MoveInId;
            set => Obj.MoveInId = value;
        }

        public MoveInIdProperty(ObjectPropMetadata propMeta) : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.LightInputPropertyName_MoveInId,
                ValueType = DataType.Guid,
                Required = propMeta.Required
            };
        }
    }
}
