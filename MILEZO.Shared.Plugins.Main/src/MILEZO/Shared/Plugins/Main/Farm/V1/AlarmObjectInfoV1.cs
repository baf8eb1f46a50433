/*
 * Version 1 alarm metadata that adds and overrides nothing, so every column reads as in
 * AlarmObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    #region Versioned Metadata Class

    public class AlarmObjectInfoV1 : AlarmObjectInfo
    {
        #region Columns

        #endregion
    }
    #endregion
}
