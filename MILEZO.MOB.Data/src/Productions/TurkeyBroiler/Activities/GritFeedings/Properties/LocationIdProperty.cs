/*
 * Exposes a grit feeding's string LocationId as a hidden guid property, parsing on read and
 * formatting on write; only the required flag comes from the metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings.Properties
{
    public class LocationIdProperty : BaseTypeGuidObjProperty<TurkeyBroilerGritFeeding>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override Guid? InternalValue
        {
            // Guid.Parse throws on text that is not a guid, so the stored string must hold one
            // whenever the value is read.
            get { return Guid.Parse(Obj.LocationId); }
            // A null value is stored as the Guid.Empty text, so reading it back returns Guid.Empty
            // rather than null.
            set { Obj.LocationId = value == null ? Guid.Empty.ToString() : value.Value.ToString(); }
        }

        public LocationIdProperty(ObjectPropMetadata propMeta) : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = propMeta.Required,
            };
        }
    }
}
