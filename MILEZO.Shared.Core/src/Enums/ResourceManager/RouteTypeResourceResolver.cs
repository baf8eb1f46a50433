/*
 * Converts an integer route type into localized display text by casting it to the RouteType enum
 * and switching on it to pick a Resource string. Any value without a case, including integers
 * outside the enum, returns an empty string rather than throwing.
 */
using System;
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Enums.ResourceManager
{
    public static class RouteTypeResourceResolver
    {
        /// <summary>
        /// A new RouteType member needs its own case here, or its display text comes back empty.
        /// </summary>
        public static String GetDisplay(Int32 routeType)
        {
            String strDisplay = String.Empty;
            // The cast never fails; an unknown number such as 99 simply matches no case and falls
            // through to the empty default.
            switch ((RouteType)routeType)
            {
                case RouteType.Aerosol:
                    strDisplay = Resource.RouteType_Aerosol;
                    break;
                case RouteType.DrinkingWater:
                    strDisplay = Resource.RouteType_DrinkingWater;
                    break;
                case RouteType.Food:
                    strDisplay = Resource.RouteType_Food;
                    break;
                case RouteType.Intramuscular:
                    strDisplay = Resource.RouteType_Intramuscular;
                    break;
                case RouteType.Intraocular:
                    strDisplay = Resource.RouteType_Intraocular;
                    break;
                case RouteType.NasalDrop:
                    strDisplay = Resource.RouteType_NasalDrop;
                    break;
                case RouteType.Spray:
                    strDisplay = Resource.RouteType_Spray;
                    break;
                case RouteType.Subcutaneous:
                    strDisplay = Resource.RouteType_Subcutaneous;
                    break;
                case RouteType.WingWeb:
                    strDisplay = Resource.RouteType_WingWeb;
                    break;
            }
            return strDisplay;
        }
    }
}
