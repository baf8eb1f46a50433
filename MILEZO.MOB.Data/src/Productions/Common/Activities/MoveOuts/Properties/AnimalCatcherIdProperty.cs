/*
 * Holds the metadata id string "animalcatcherid" for the move-out animal catcher property; no
 * property class is declared beside it.
 */
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class AnimalCatcherIdProperty
    {
        public static readonly string METADATA_ID = "animalcatcherid";
    }
}
