/*
 * Metadata for grit feeding at a location and tick. Amount and Granularity both take a false flag
 * and share the range 0 to 9999, and each getter builds a new object per read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.GritFeeding
{
	public class GritFeedingObjectInfo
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

		public virtual NumericPropMetadata Amount
		{
			get
			{
				return new NumericPropMetadata(false, 0, 9999);
			}
		}

		public virtual NumericPropMetadata Granularity
		{
			get
			{
				return new NumericPropMetadata(false, 0, 9999);
			}
		}
	}
}
