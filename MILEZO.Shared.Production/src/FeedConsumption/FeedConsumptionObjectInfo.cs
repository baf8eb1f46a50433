/*
 * Supplies one metadata object per feed-use field. Every virtual getter builds a new object on
 * each read, so a subclass can override any single rule.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.FeedConsumption
{
	/// <summary>
	/// Field rules for feed use, recorded per silo when one is given.
	/// </summary>
	public class FeedConsumptionObjectInfo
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

		public virtual ObjectPropMetadata SiloId
		{
			get
			{
				// SiloId takes false, which fits records where no silo is given.
				return new ObjectPropMetadata(false);
			}
		}

		public virtual NumericPropMetadata TotalFeedConsumption
		{
			get
			{
				// Total use is a decimal range from 0 to 99999999.
				return new NumericPropMetadata(true, 0m, 99999999m);
			}
		}

		public virtual StringPropMetadata Comment
		{
			get
			{
				return new StringPropMetadata(false, 250);
			}
		}
	}
}
