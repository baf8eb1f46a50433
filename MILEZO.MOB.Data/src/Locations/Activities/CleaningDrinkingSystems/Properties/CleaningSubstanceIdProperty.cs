/*
 * Binds a drinking-system cleaning record's CleaningSubstanceId to the cleaning substance property
 * base, which receives the substance manager. The constructor expects the base to have already
 * created Metadata. It then overrides only the id, the name and the required flag, taking the flag
 * from LocationCleaningDrkSysObjectInfo.
 */
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Plugins.Main.Location;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties
{
    public class CleaningSubstanceIdProperty : BaseCleaningSubstanceProperty<LocationCleaningDrinkingSystem>
    {
        public static readonly string METADATA_ID = @"cleaningsubstance";

        protected override string InternalValue { get => Obj.CleaningSubstanceId; set => Obj.CleaningSubstanceId = value; }

        public CleaningSubstanceIdProperty(ITypeObjectPropModelManager<CleaningSubstance> manager) : base(manager)
        {
            var info = new LocationCleaningDrkSysObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = info.CleaningSubstanceId.Required;
        }
    }
}
