using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties
{
    /// <summary>
    /// <see cref="BaseTypeStringObjProperty{TObj}"/>
    /// <para>
    /// This property indicates the cleaning method of the <c>LocationCleaning</c>.
    /// </para>
    /// </summary>
    public class MethodProperty : BaseTypeStringObjProperty<LocationCleaning>
    {
        /// <summary>
        /// <see cref="BaseTypeStringObjProperty{TObj}.InternalValue"/>
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.Method;
            set => Obj.Method = value;
        }

        /// <summary>
        /// Id identifying the metadata of this property.
        /// </summary>
        public static readonly string METADATA_ID = "method";

        public MethodProperty()
        {
            // Min and max follow the shared object info, so the method length limit matches the
            // shared definition.
            LocationCleaningObjectInfo objectInfo = new LocationCleaningObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.CleaningPropertyName_Method,
                ValueType = DataType.String,
                Required = objectInfo.Method.Required
            };

            // Min 0 allows an empty method; Required decides whether a value must be given.
            Min = 0;
            Max = objectInfo.Method.MaxLength;
        }
    }
}
