/*
 * Version 1 farm metadata that overrides nothing, so all fourteen columns keep their base values.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    #region Versioned Metadata Class

    public class FarmObjectInfoV1 : FarmObjectInfo
    {
        #region Columns

        #endregion
    }
    #endregion
}
