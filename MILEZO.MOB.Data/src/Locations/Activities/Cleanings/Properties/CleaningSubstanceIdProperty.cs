using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties
{
    /// <summary>
    /// <see cref="BaseCleaningSubstanceProperty{TObj}"/>
    /// <para>
    /// This property contains the Id of the cleaning substance that is
    /// linked to the <c>LocationCleaning</c>.
    /// </para>
    /// </summary>
    public class CleaningSubstanceIdProperty : BaseCleaningSubstanceProperty<LocationCleaning>
    {
        /// <summary>
        /// <see cref="BaseReferenceProperty{TRefObj,TObj}.InternalValue"/>
        /// </summary>
        protected override string InternalValue
        {
            // Only the id string is stored; the base class checks it against the substances
            // supplied by the manager.
            get => Obj.CleaningSubstanceId;
            set => Obj.CleaningSubstanceId = value;
        }

        /// <summary>
        /// Id identifying the metadata of this property.
        /// </summary>
        public static readonly string METADATA_ID = "cleaningsubstance";

        /// <summary>
        /// Constructor of <c>CleaningSubstanceIdProperty</c>.
        /// </summary>
        /// <param name="manager">Manager that provides <c>CleaningSubstance</c> for validation of this property..</param>
        public CleaningSubstanceIdProperty(ITypeObjectPropModelManager<CleaningSubstance> manager) : base(manager)
        {
            // Only id, name and required are set here; display name and value type remain those
            // set by the base class.
            LocationCleaningObjectInfo objectInfo = new LocationCleaningObjectInfo();

            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;

            // Required comes from the shared object info, so the client rule matches the shared
            // definition.
            Metadata.Required = objectInfo.CleaningSubstanceId.Required;
        }
    }
}
