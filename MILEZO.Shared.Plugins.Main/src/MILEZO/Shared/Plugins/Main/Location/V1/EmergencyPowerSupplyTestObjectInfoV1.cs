/*
 * Version 1 emergency power supply test metadata, overriding nothing from
 * EmergencyPowerSupplyTestObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    #region Versioned Metadata Class

    public class EmergencyPowerSupplyTestObjectInfoV1 : EmergencyPowerSupplyTestObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
