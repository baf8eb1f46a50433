/*
 * Shows the string Id of a ServiceProvider as a hidden nullable Guid property.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<ServiceProvider>
    {
        public static readonly string METADATA_ID = "id";
        
        protected override Guid? InternalValue
        {
            // Reading throws if Id is null or not a GUID string, because Guid.Parse is used.
            get { return Guid.Parse(Obj.Id); }
            // Writing null stores the string form of Guid.Empty, so Id never becomes null through
            // this property.
            set { Obj.Id = (value ?? Guid.Empty).ToString(); }
        }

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
    }
}
