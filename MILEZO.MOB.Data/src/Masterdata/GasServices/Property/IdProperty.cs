/*
 * Exposes a gas service's string id as a hidden GUID-typed property, converting between the stored
 * text and a nullable GUID.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.GasServices.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<GasService>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            // Reading throws if the stored id is null or not a GUID.
            get { return Guid.Parse(Obj.Id); }
            // Setting null writes the text of Guid.Empty instead of null, so the getter can still
            // parse it.
            set { Obj.Id = value == null ? Guid.Empty.ToString() : value.Value.ToString(); }
        }

        public IdProperty()
        {
          Metadata =
            new ObjMetadata
            {
              Id = METADATA_ID,
              Name = METADATA_ID,
              DisplayName = DataStrings.PropertyName_Id,

              ValueType = DataType.Guid,
              Visible = false
            };
        }
    }
}
