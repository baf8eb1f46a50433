/*
 * Binds a disinfection's disinfectant reference, stored in CleaningSubstanceId, to a property that
 * resolves disinfectants through the given manager.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;
using MILEZO.MOB.Data.Masterdata.Disinfectants;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties
{
    public class DisinfectantIdProperty : BaseDisinfectantProperty<LocationDisinfection>
    {
        public static readonly string METADATA_ID = "disinfectant";

        protected override string InternalValue
        {
            get => Obj.CleaningSubstanceId;
            set => Obj.CleaningSubstanceId = value;
        }

        public DisinfectantIdProperty(ITypeObjectPropModelManager<Disinfectant> manager) : base(manager)
        {
            LocationDisinfectionObjectInfo objectInfo = new LocationDisinfectionObjectInfo();
            // Only Id, Name and Required are set here, on the metadata object the base constructor
            // already created, so its other settings stay.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objectInfo.DisinfectantId.Required;
        }
    }
}
