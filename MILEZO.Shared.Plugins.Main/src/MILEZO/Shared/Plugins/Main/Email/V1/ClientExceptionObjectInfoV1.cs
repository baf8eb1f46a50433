/*
 * Version 1 client exception metadata, inheriting all four columns from the base class unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Email.V1
{
    #region Versioned Metadata Class

    public class ClientExceptionObjectInfoV1 : ClientExceptionObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
