using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties
{
    /// <summary>
    /// <see cref="BaseTypeStringObjProperty{TObj}"/>
    /// <para>
    /// This property indicates the description of the <c>LocationCleaning</c>.
    /// </para>
    /// </summary>
    public class DescriptionProperty : BaseTypeStringObjProperty<LocationCleaning>
     {
        /// <summary>
        /// <see cref="BaseTypeStringObjProperty{TObj}.InternalValue"/>
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.Description;
            set => Obj.Description = value;
        }

        /// <summary>
        /// Id identifying the metadata of this property.
        /// </summary>
        public static readonly string METADATA_ID = "description";

        public DescriptionProperty()
        {
            // Min and max follow the shared object info, so length limits stay aligned with the
            // shared definition.
            LocationCleaningObjectInfo objectInfo = new LocationCleaningObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.CleaningPropertyName_Description,
                ValueType = DataType.String,
                Required = objectInfo.Description.Required
            };

            // Min 0 allows an empty description; Required decides separately whether a value must
            // be present.
            Min = 0;
            Max = objectInfo.Description.MaxLength;
        }
    }
}
