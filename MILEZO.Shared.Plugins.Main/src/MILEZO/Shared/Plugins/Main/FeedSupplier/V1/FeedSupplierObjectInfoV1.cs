/*
 * Version 1 feed supplier metadata, with all twenty columns inherited unchanged from the base
 * class.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.FeedSupplier.V1
{
    #region Versioned Metadata Class

    public class FeedSupplierObjectInfoV1 : FeedSupplierObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
