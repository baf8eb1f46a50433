/*
 * Version 1 power failure metadata, with every column inherited unchanged from
 * PowerFailureObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    #region Versioned Metadata Class

    public class PowerFailureObjectInfoV1 : PowerFailureObjectInfo
    {
        #region Columns

        #endregion
    }
    #endregion
}
