/*
 * Version 1 farm member metadata, with all three columns inherited unchanged from
 * FarmMemberObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    #region Versioned Metadata Class

    public class FarmMemberObjectInfoV1 : FarmMemberObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
