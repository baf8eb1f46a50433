/*
 * Edits a service provider's City string. Its Required flag and maximum length come from the
 * shared ServiceProviderObjectInfo, so the local limits follow that definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.ServiceProvider;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders.Property
{
    public class CityProperty : BaseTypeStringObjProperty<ServiceProvider>
    {
        public static readonly string METADATA_ID = "city";

        /// <summary>
        /// Reads and writes go straight to Obj, so the property must be bound to a provider before
        /// it is used, or it throws.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.City; }
            set { Obj.City = value; }
        }

        public CityProperty()
        {
            var objInfo = new ServiceProviderObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.ServiceProviderPropertyName_City,
                ValueType = DataType.String,
                Required = objInfo.City.Required
            };
            Min = 0;
            // The length cap comes from the same object info instance as Required above.
            Max = objInfo.City.MaxLength;
        }
    }
}
