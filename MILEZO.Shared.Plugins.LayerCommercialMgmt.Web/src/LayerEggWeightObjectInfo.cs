/*
 * Builds property metadata for an egg-weight record keyed by location and tick, with no MoveInId.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerEggWeightObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);
        /// <summary>
        /// NumOfWeighedEggs starts at 1 while the two weight ranges start at 0, so an entry with
        /// zero weighed eggs falls outside the range.
        /// </summary>
        public virtual NumericPropMetadata NumOfWeighedEggs => new NumericPropMetadata(true, 1, 65535);
        public virtual NumericPropMetadata TotalWeight => new NumericPropMetadata(true, 0, 5000);
        /// <summary>
        /// Neither the V1 request nor the V1 response interface has an AvgEggWeight field.
        /// </summary>
        public virtual NumericPropMetadata AvgEggWeight => new NumericPropMetadata(true, 0, 200);
    }
}
