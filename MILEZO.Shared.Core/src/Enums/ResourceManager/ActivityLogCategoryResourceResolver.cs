/*
 * Turns an activity log category, passed as its integer value, into the localized display text
 * held in the shared Resource class, so callers holding a stored number need no cast of their own.
 * Any value without a case, including numbers outside the enum, yields an empty string.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Enums.ResourceManager
{
    public static class ActivityLogCategoryResourceResolver
    {
        public static string GetDisplay(int activityLogCategory)
        {
            string resourceName = string.Empty;
            switch ((ActivityLogCategory)activityLogCategory)
            {
                case ActivityLogCategory.Farm:
                    resourceName = Resource.ActivityLogCategory_Farm;
                    break;
                case ActivityLogCategory.Location:
                    // The Location member is shown with the house text, not with a location text.
                    resourceName = Resource.ActivityLogCategory_House;
                    break;
                case ActivityLogCategory.Silo:
                    resourceName = Resource.ActivityLogCategory_Silo;
                    break;
                case ActivityLogCategory.Broiler:
                    resourceName = Resource.ActivityLogCategory_Broiler;
                    break;
                case ActivityLogCategory.Turkey:
                    resourceName = Resource.ActivityLogCategory_Turkey;
                    break;
                case ActivityLogCategory.Duck:
                    resourceName = Resource.ActivityLogCategory_Duck;
                    break;
                case ActivityLogCategory.LayerCommercial:
                    resourceName = Resource.ActivityLogCategory_LayerCommercial;
                    break;
                // Unmatched values fall through here and keep the empty string set at the start.
                default:
                    break;
            }
            return resourceName;
        }
    }
}
