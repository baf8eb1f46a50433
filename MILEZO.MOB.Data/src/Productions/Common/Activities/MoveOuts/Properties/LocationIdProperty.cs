/*
 * Exposes a move-out's LocationId string as a hidden GUID property, converting between the stored
 * text and Guid? in both directions.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class LocationIdProperty
    {
        public static readonly string METADATA_ID = "locationid";
    }

    public class LocationIdProperty<TObj> : BaseTypeGuidObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override Guid? InternalValue
        {
            get
            {
                // Parses the stored string on every read, so LocationId must hold GUID text; a
                // value written as null comes back as Guid.Empty, not null.
                return Guid.Parse(Obj.LocationId);
            }
            set
            {
                IMoveOut obj = (IMoveOut)Obj;
                string s;
                // Null is stored as the empty GUID's text; any other GUID is written in
                // Guid.ToString's default hyphenated form, which Guid.Parse reads back.
                if (!value.HasValue)
                {
                    Guid guid = Guid.Empty;
                    s = guid.ToString();
                }
                else
                    s = value.Value.ToString();
                obj.LocationId = s;
            }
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
