/*
 * Extends the shared duck litter-quality object info so that Amount metadata is always reported as
 * required.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.DuckMgmt.Web;
using MILEZO.Shared.Production.MaintainLitterQuality;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities
{
    public class DuckBroilerLitterQualityObjectInfoExtensions: DuckMaintainLitterQualityObjectInfo
    {
        #region Properties

        public override NumericPropMetadata Amount
        {
            get
            {
                // Takes the base metadata and sets Required on it before returning it.
                var amount = base.Amount;
                amount.Required = true;

                return amount;
            }
        }
        #endregion
    }
}
