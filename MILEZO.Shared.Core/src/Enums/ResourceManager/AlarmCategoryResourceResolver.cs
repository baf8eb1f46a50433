/*
 * Maps each alarm category to its localized label from the shared Resource class, taking the enum
 * itself rather than an integer as most of the other resolvers do. Every listed member reads the
 * resource entry named after the member with an AlarmCategory_ prefix, so a new enum member needs
 * both a resource entry and a case here to get a label.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Enums.ResourceManager
{
    public static class AlarmCategoryResourceResolver
    {
        /// <summary>
        /// Returns the label for one category through a fixed switch rather than a lookup by name,
        /// so each resource key is checked at compile time and a key removed from the Resource
        /// class breaks the build instead of giving blank text. An undefined number cast to
        /// AlarmCategory is legal C# and is handled by the default branch.
        /// </summary>
        public static string GetDisplay(AlarmCategory category)
        {
            // Starts empty, and the default branch below assigns the same value, so either one
            // alone would keep unmatched categories at an empty string.
            string returnVal = string.Empty;
            // The switch compares underlying numeric values, so two enum members sharing a number
            // would be rejected here as duplicate case labels.
            switch (category)
            {
                case AlarmCategory.AirClean:
                    returnVal = Resource.AlarmCategory_AirClean;
                    break;
                case AlarmCategory.AlarmUnit:
                    returnVal = Resource.AlarmCategory_AlarmUnit;
                    break;
                case AlarmCategory.Callmatic:
                    returnVal = Resource.AlarmCategory_Callmatic;
                    break;
                case AlarmCategory.Climate:
                    returnVal = Resource.AlarmCategory_Climate;
                    break;
                case AlarmCategory.Control:
                    returnVal = Resource.AlarmCategory_Control;
                    break;
                case AlarmCategory.DryFeeding:
                    returnVal = Resource.AlarmCategory_DryFeeding;
                    break;
                case AlarmCategory.DryFeedingControlInfo:
                    returnVal = Resource.AlarmCategory_DryFeedingControlInfo;
                    break;
                case AlarmCategory.EasySlider:
                    returnVal = Resource.AlarmCategory_EasySlider;
                    break;
                case AlarmCategory.FPM:
                    returnVal = Resource.AlarmCategory_FPM;
                    break;
                case AlarmCategory.Gateway:
                    returnVal = Resource.AlarmCategory_Gateway;
                    break;
                case AlarmCategory.General:
                    returnVal = Resource.AlarmCategory_General;
                    break;
                case AlarmCategory.HydroMixCallmatic:
                    returnVal = Resource.AlarmCategory_HydroMixCallmatic;
                    break;
                case AlarmCategory.IO:
                    returnVal = Resource.AlarmCategory_IO;
                    break;
                case AlarmCategory.KIK:
                    returnVal = Resource.AlarmCategory_KIK;
                    break;
                case AlarmCategory.LiquidFeeding:
                    returnVal = Resource.AlarmCategory_LiquidFeeding;
                    break;
                case AlarmCategory.LiquidFeedingControlInfo:
                    returnVal = Resource.AlarmCategory_LiquidFeedingControlInfo;
                    break;
                case AlarmCategory.Managementprogram:
                    returnVal = Resource.AlarmCategory_Managementprogram;
                    break;
                case AlarmCategory.Other:
                    returnVal = Resource.AlarmCategory_Other;
                    break;
                case AlarmCategory.Production:
                    returnVal = Resource.AlarmCategory_Production;
                    break;
                case AlarmCategory.ReportPig:
                    returnVal = Resource.AlarmCategory_ReportPig;
                    break;
                case AlarmCategory.SiloCheck:
                    returnVal = Resource.AlarmCategory_SiloCheck;
                    break;
                case AlarmCategory.StepByStep:
                    returnVal = Resource.AlarmCategory_StepByStep;
                    break;
                case AlarmCategory.System:
                    returnVal = Resource.AlarmCategory_System;
                    break;
                case AlarmCategory.Test:
                    returnVal = Resource.AlarmCategory_Test;
                    break;
                case AlarmCategory.TriSORT:
                    returnVal = Resource.AlarmCategory_TriSORT;
                    break;
                case AlarmCategory.TUPPEN:
                    returnVal = Resource.AlarmCategory_TUPPEN;
                    break;
                case AlarmCategory.WaterCheck:
                    returnVal = Resource.AlarmCategory_WaterCheck;
                    break;
                case AlarmCategory.WebAccess:
                    returnVal = Resource.AlarmCategory_WebAccess;
                    break;
                // Reached for any value with no case, such as an undefined number cast to the
                // enum; an empty result therefore means the category has no label here.
                default:
                    returnVal = string.Empty;
                    break;
            }
            return returnVal;
        }
    }
}
