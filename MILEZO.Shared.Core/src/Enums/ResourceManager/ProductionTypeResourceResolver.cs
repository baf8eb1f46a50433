/*
 * Maps a production type integer to its localized display name from the shared Resource class.
 * Enum values with no case, or numbers outside the enum, give an empty string through the default
 * branch.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Enums.ResourceManager
{
    public static class ProductionTypeResourceResolver
    {
        public static string GetDisplay(int productionType)
        {
            string returnVal = string.Empty;
            switch ((ProductionType)productionType)
            {
                case ProductionType.ChickenBreeder:
                    returnVal = Resource.ProductionType_ChickenBreeder;
                    break;
                case ProductionType.ChickenBroiler:
                    returnVal = Resource.ProductionType_ChickenBroiler;
                    break;
                // Resource key names do not always match the enum member: Ducks reads
                // ProductionType_Duck and LayerCommercial reads ProductionType_Layer, so a search
                // by member name misses these two entries.
                case ProductionType.Ducks:
                    returnVal = Resource.ProductionType_Duck;
                    break;
                case ProductionType.Turkey:
                    returnVal = Resource.ProductionType_Turkey;
                    break;
                case ProductionType.LayerCommercial:
                    returnVal = Resource.ProductionType_Layer;
                    break;
                case ProductionType.LayerBreeder:
                    returnVal = Resource.ProductionType_LayerBreeder;
                    break;
                case ProductionType.LayerVaccine:
                    returnVal = Resource.ProductionType_LayerVaccine;
                    break;
                case ProductionType.Rearing:
                    returnVal = Resource.ProductionType_Rearing;
                    break;
                case ProductionType.Finisher:
                    returnVal = Resource.ProductionType_Finisher;
                    break;
                // Sows and Finisher sit in the same switch as the poultry types, so one lookup
                // serves all production types listed here.
                case ProductionType.Sows:
                    returnVal = Resource.ProductionType_Sows;
                    break;
                default:
                    returnVal = string.Empty;
                    break;
            }
            return returnVal;
        }
    }
}
