/*
 * Version 1 email metadata, with every column unchanged from EmailObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Email.V1
{
    #region Versioned Metadata Class

    public class EmailObjectInfoV1 : EmailObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
