/*
 * Metadata for moving animals out of a location, tied to the batch that MoveInId names. Each
 * getter builds a new object per read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.MoveOut
{
	public class MoveOutObjectInfo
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

		public virtual NumericPropMetadata NumberOfAnimals
		{
			get
			{
				return new NumericPropMetadata(true, 1, 999999);
			}
		}

		/// <summary>
		/// The feed-line emptying tick takes false while the start-of-loading tick takes true, so
		/// only the loading time is flagged alongside location and activity tick.
		/// </summary>
		public virtual TickPropMetadata FeedingLineEmptyTick
		{
			get
			{
				return new TickPropMetadata(false);
			}
		}

		public virtual ObjectPropMetadata AnimalCatcherId
		{
			get
			{
				return new ObjectPropMetadata(false);
			}
		}

		public virtual TickPropMetadata StartOfLoadingTick
		{
			get
			{
				return new TickPropMetadata(true);
			}
		}

		public virtual ObjectPropMetadata MoveInId
		{
			get
			{
				return new ObjectPropMetadata(true);
			}
		}

		public virtual StringPropMetadata ReceiptNo
		{
			get
			{
				return new StringPropMetadata(false, 20);
			}
		}

		public virtual StringPropMetadata ServiceNo
		{
			get
			{
				return new StringPropMetadata(false, 20);
			}
		}
	}
}
