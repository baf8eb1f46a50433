/*
 * Version 1 vaccination metadata for ducks, adding nothing, so every property comes unchanged from
 * the duck vaccination type.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Vaccination
{
    public class DuckVaccinationObjectInfoV1 : DuckVaccinationObjectInfo
    {
        #region Properties

        public DuckVaccinationObjectInfoV1() : base()
        {
        }

        #endregion // Properties
    }
}
