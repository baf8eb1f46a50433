/*
 * Version 1 treatment metadata for ducks, adding nothing, so every property comes unchanged from
 * the duck treatment type.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Treatment
{
    public class DuckTreatmentObjectInfoV1 : DuckTreatmentObjectInfo
    {
        #region Properties

        public DuckTreatmentObjectInfoV1() : base()
        {
        }

        #endregion // Properties
    }
}
