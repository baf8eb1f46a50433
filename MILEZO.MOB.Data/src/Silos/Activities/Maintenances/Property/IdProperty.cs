/*
 * Hidden Guid property that maps a maintenance entry's string Id to and from a Guid.
 */
using MOB.Common;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<SiloMaintenance>
    {
        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false,
            };
        }

        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            // Throws when Obj.Id is null or malformed; the setter stores null as the Guid.Empty
            // text, which then reads back as Guid.Empty, not null.
            get { return Guid.Parse(Obj.Id); }
            set { Obj.Id = value == null ? Guid.Empty.ToString() : value.Value.ToString(); }
        }
    }
}
