/*
 * Declares the property metadata for a grit feeding record: location, activity time, amount and
 * granularity. Every property is virtual and rebuilt on each read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyGritFeedingObjectInfo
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
        /// Amount and Granularity take identical arguments, true with the decimals 0.0001 and 0.1.
        /// Changing one does not change the other.
        /// </summary>
        public virtual NumericPropMetadata Amount
        {
            get
            {
                return new NumericPropMetadata(true, 0.0001m, 0.1m);
            }
        }
        public virtual NumericPropMetadata Granularity
        {
            get
            {
                return new NumericPropMetadata(true, 0.0001m, 0.1m);
            }
        }
    }
}
