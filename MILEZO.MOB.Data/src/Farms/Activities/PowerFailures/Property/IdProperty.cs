/*
 * Hidden property exposing a power failure's string Id, which the metadata declares as a Guid.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures.Property
{
    public class IdProperty : BaseTypeStringObjProperty<FarmPowerFailure>
    {
        public static readonly string METADATA_ID = "id";

        protected override string InternalValue
        {
            get { return Obj.Id; }
            set { Obj.Id = value; }
        }

        public IdProperty()
        {
            // Required is not set in this initializer, so it keeps the ObjMetadata default.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
