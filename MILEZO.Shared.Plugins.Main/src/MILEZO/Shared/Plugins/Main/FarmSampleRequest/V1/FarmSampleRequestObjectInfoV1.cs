/*
 * Version 1 farm sample request metadata, with all three columns inherited from the base class
 * unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.FarmSampleRequest.V1
{
    #region Versioned Metadata Class

    public class FarmSampleRequestObjectInfoV1 : FarmSampleRequestObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
