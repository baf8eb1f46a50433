using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties
{
    /// <summary>
    /// <see cref="BaseLocationProperty{TObj}"/>
    /// <para>
    /// This property contains the Id of the location where the cleaning took place.
    /// </para>
    /// </summary>
    public class LocationIdProperty : BaseLocationProperty<LocationCleaning>
    {
        /// <summary>
        /// <see cref="BaseReferenceProperty{TRefObj,TObj}.InternalValue"/>
        /// </summary>
        protected override string InternalValue
        {
            // Only the id string is stored; the base class checks it against the locations
            // supplied by the manager.
            get => Obj.LocationId;
            set => Obj.LocationId = value;
        }

        /// <summary>
        /// Id identifying the metadata of this property.
        /// </summary>
        public static readonly string METADATA_ID = "locationid";

        /// <summary>
        /// Constructor of <c>LocationIdProperty</c>.
        /// </summary>
        /// <param name="manager">Manager that provides <c>Location</c> for validation of this property.</param>
        public LocationIdProperty(LocationManager manager) : base(manager)
        {
            // Only id, name and required are set here; the remaining metadata comes from the base
            // class.
            var objectInfo = new LocationCleaningObjectInfo();

            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;

            Metadata.Required = objectInfo.LocationId.Required;
        }
    }
}
