/*
 * Exposes a farm member's string Id as a GUID property with fixed metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Farms.Members.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<FarmMember>
    {
        public static readonly string METADATA_ID = "id";
        /// <summary>
        /// Guid.Parse throws if Id is null or malformed. Setting null stores the text of
        /// Guid.Empty, so a later get returns Guid.Empty rather than null.
        /// </summary>
        protected override Guid? InternalValue
        {
            get { return Guid.Parse(Obj.Id); }
            set { Obj.Id = (value == null) ? Guid.Empty.ToString() : value.Value.ToString(); }
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid
            };
        }
    }
}
