/*
 * Version 1 gas service metadata, with every column inherited unchanged from GasServiceObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.GasService.V1
{
    #region Versioned Metadata Class

    public class GasServiceObjectInfoV1 : GasServiceObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
