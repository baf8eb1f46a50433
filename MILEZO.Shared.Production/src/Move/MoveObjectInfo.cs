/*
 * Metadata for moving animals from one location to another. Each getter returns a new metadata
 * object; location, tick, animal count, target location and move-in take a true flag, and the rest
 * take false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.Move
{
	public class MoveObjectInfo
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

		public virtual NumericPropMetadata MoveWeight
		{
			get
			{
				// Unlike the other weights in these files, MoveWeight stops at 30 rather than
				// 99999999.
				return new NumericPropMetadata(false, 0m, 30);
			}
		}

		public virtual NumericPropMetadata NumberOfAnimals
		{
			get
			{
				return new NumericPropMetadata(true, 1, 999999);
			}
		}

		public virtual ObjectPropMetadata SupportingServiceId
		{
			get
			{
				return new ObjectPropMetadata(false);
			}
		}

		public virtual ObjectPropMetadata TargetLocationId
		{
			get
			{
				return new ObjectPropMetadata(true);
			}
		}

		public virtual ObjectPropMetadata MoveInId
		{
			get
			{
				return new ObjectPropMetadata(true);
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
