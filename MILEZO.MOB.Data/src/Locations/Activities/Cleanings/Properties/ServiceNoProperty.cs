using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties
{
    /// <summary>
    /// <see cref="BaseTypeStringObjProperty{TObj}"/>
    /// <para>
    /// This property contains the service number of the cleaning service.
    /// </para>
    /// </summary>
    public class ServiceNoProperty : BaseTypeStringObjProperty<LocationCleaning>
    {
        /// <summary>
        /// <see cref="BaseTypeStringObjProperty{TObj}.InternalValue"/>
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.ServiceNo;
            set => Obj.ServiceNo = value;
        }

        /// <summary>
        /// Id identifying the metadata of this property.
        /// </summary>
        public static readonly string METADATA_ID = "serviceno";

        public ServiceNoProperty()
        {
            // Min and max follow the shared object info, so the service number length limit
            // matches the shared definition.
            LocationCleaningObjectInfo objectInfo = new LocationCleaningObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID, DisplayName = MainPropertyStrings.CleaningPropertyName_ServiceNo,
                ValueType = DataType.String,
                Required = objectInfo.ServiceNo.Required
            };

            // Min 0 allows an empty service number; Required decides whether a value must be
            // given.
            Min = 0;
            Max = objectInfo.ServiceNo.MaxLength;
        }
    }
}
