/*
 * Version 1 hardware issue metadata, with every column inherited unchanged from
 * HardwareIssueObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    #region Versioned Metadata Class

    public class HardwareIssueObjectInfoV1 : HardwareIssueObjectInfo
    {
        #region Columns

        #endregion
    }
    #endregion
}
