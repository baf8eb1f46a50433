/*
 * Resolves a dosage unit, given as its integer value, to the localized unit text shown to the
 * user. The resource keys carry a DosageUnitPropertyDisplay_ prefix rather than the bare enum
 * name, so a new unit needs a resource entry under that prefix plus a case in this switch.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Enums.ResourceManager
{
    public static class DosageUnitResourceResolver
    {
        /// <summary>
        /// Takes an int so callers can pass the stored number directly; the cast below accepts any
        /// int.
        /// </summary>
        public static string GetDisplay(int dosageUnit)
        {
            string returnVal = string.Empty;
            // No default branch: a number with no matching case leaves returnVal empty, so blank
            // text means an unknown or unmapped unit rather than an error.
            switch ((DosageUnit)dosageUnit)
            {
                // Every case maps to the resource entry whose suffix equals the enum member name.
                case DosageUnit.GkgLiveWeight:
                    returnVal = Resource.DosageUnitPropertyDisplay_GkgLiveWeight;
                    break;
                case DosageUnit.MgkgLiveWeight:
                    returnVal = Resource.DosageUnitPropertyDisplay_MgkgLiveWeight;
                    break;
                case DosageUnit.MlkgLiveWeight:
                    returnVal = Resource.DosageUnitPropertyDisplay_MlkgLiveWeight;
                    break;
                case DosageUnit.MlAnimal:
                    returnVal = Resource.DosageUnitPropertyDisplay_MlAnimal;
                    break;
                case DosageUnit.LitterAnimal:
                    returnVal = Resource.DosageUnitPropertyDisplay_LitterAnimal;
                    break;
                case DosageUnit.MgAnimal:
                    returnVal = Resource.DosageUnitPropertyDisplay_MgAnimal;
                    break;
                case DosageUnit.GramAnimal:
                    returnVal = Resource.DosageUnitPropertyDisplay_GramAnimal;
                    break;
                case DosageUnit.KgAnimal:
                    returnVal = Resource.DosageUnitPropertyDisplay_KgAnimal;
                    break;
                case DosageUnit.MgkgFeed:
                    returnVal = Resource.DosageUnitPropertyDisplay_MgkgFeed;
                    break;
                case DosageUnit.GkgFeed:
                    returnVal = Resource.DosageUnitPropertyDisplay_GkgFeed;
                    break;
                case DosageUnit.MllWater:
                    returnVal = Resource.DosageUnitPropertyDisplay_MllWater;
                    break;
                case DosageUnit.GlWater:
                    returnVal = Resource.DosageUnitPropertyDisplay_GlWater;
                    break;
                case DosageUnit.Iu:
                    returnVal = Resource.DosageUnitPropertyDisplay_Iu;
                    break;
            }
            return returnVal;
        }
    }
}
