/*
 * Version 1 litter-quality metadata for ducks, adding nothing to the duck litter-quality type,
 * whose properties all apply unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MaintainLitterQuality
{
    public class DuckMaintainLitterQualityObjectInfoV1 : DuckMaintainLitterQualityObjectInfo
    {
        #region Properties

        public DuckMaintainLitterQualityObjectInfoV1() : base()
        {
        }

        #endregion // Properties
    }
}
