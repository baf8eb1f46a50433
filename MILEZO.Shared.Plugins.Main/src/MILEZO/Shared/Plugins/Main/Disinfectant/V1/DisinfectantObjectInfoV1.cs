/*
 * Version 1 disinfectant metadata. No column is overridden, so all values come from the base
 * class.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Disinfectant.V1
{
    #region Versioned Metadata Class

    public class DisinfectantObjectInfoV1 : DisinfectantObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
