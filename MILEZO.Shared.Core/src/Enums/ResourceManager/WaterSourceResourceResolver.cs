/*
 * Converts an integer water source into localized display text by casting it to WaterSource and
 * switching; unmatched values return an empty string.
 */
using System;
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Enums.ResourceManager
{
    public static class WaterSourceResourceResolver
    {
        public static String GetDisplay(Int32 waterSource)
        {
            String strDisplay = String.Empty;

            switch ((WaterSource)waterSource)
            {
                case WaterSource.FreshWaterTank:
                    strDisplay = Resource.WaterSource_FreshWaterTank;
                    break;
                // WaterTap reads the WaterSource_WaterPipe resource, so this resource key differs
                // from the enum name.
                case WaterSource.WaterTap:
                    strDisplay = Resource.WaterSource_WaterPipe;
                    break;
                case WaterSource.PublicSupply:
                    strDisplay = Resource.WaterSource_PublicSupply;
                    break;
                case WaterSource.FromTheFountain:
                    strDisplay = Resource.WaterSource_FromTheFountain;
                    break;
            }

            return strDisplay;
        }
    }
}
