/*
 * Version 1 of the cleaning substance metadata, inheriting every column from the base class
 * unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.CleaningSubstance.V1
{
    #region Versioned Metadata Class

    public class CleaningSubstanceObjectInfoV1 : CleaningSubstanceObjectInfo
    {
        #region Columns

        #endregion
    }
    #endregion
}
