/*
 * Version 1 internet service metadata, with every column inherited unchanged from
 * InternetServiceObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.InternetService.V1
{
    #region Versioned Metadata Class

    public class InternetServiceObjectInfoV1 : InternetServiceObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
