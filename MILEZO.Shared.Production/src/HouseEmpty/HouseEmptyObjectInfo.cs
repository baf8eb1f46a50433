/*
 * Metadata for emptying a house: location, activity tick and the move-in it belongs to all take a
 * true flag, and each is built anew on every read.
 */
using MILEZO.Shared.Core.Metadata;


namespace MILEZO.Shared.Production.HouseEmpty
{
	public class HouseEmptyObjectInfo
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

		public virtual ObjectPropMetadata MoveInId
		{
			get
			{
				return new ObjectPropMetadata(true);
			}
		}
	}
}
