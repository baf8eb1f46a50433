/*
 * Declares the property metadata for a litter quality upkeep record: location, activity time and
 * an amount.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyMaintainLitterQualityObjectInfo
    {
        public virtual ObjectPropMetadata LocationId
        {
            get
            {
                return new ObjectPropMetadata(true);
            }
        }
        public virtual TickPropMetadata ActivityTick
        {
            get
            {
                return new TickPropMetadata(true);
            }
        }

        /// <summary>
        /// Amount is the one property here built with false. Its numeric arguments are 0 and 9999.
        /// </summary>
        public virtual NumericPropMetadata Amount
        {
            get
            {
                return new NumericPropMetadata(false,0,9999);
            }
        }
    }
}
