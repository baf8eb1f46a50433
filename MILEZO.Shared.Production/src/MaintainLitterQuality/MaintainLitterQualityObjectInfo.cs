/*
 * Metadata for litter upkeep at a location and tick, with an Amount that takes a false flag and a
 * range of 0 to 9999, each object built anew per read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.MaintainLitterQuality
{
	public class MaintainLitterQualityObjectInfo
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
	}
}
