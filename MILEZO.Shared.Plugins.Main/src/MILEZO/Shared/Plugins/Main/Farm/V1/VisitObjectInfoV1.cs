/*
 * Version 1 visit metadata that overrides nothing, so every column reads as in VisitObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    #region Versioned Metadata Class

    public class VisitObjectInfoV1 : VisitObjectInfo
    {
        #region Columns

        #endregion
    }
    #endregion
}
