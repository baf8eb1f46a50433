/*
 * Metadata for placing a new batch of animals at a location, with one getter per field, each
 * building a fresh metadata object on every read. Numeric fields carry explicit ranges, and text
 * fields take a second argument of 100 or 20.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.MoveIn
{
	public class MoveInObjectInfo
	{
		public virtual ObjectPropMetadata LocationId
		{
			get
			{
				return new ObjectPropMetadata(true);
			}
		}

		public virtual StringPropMetadata Name
		{
			get
			{
				return new StringPropMetadata(true, 100);
			}
		}

		public virtual TickPropMetadata ActivityTick
		{
			get
			{
				return new TickPropMetadata(true);
			}
		}

		public virtual TickPropMetadata TargetMoveOutTick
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

		public virtual ObjectPropMetadata CurveProfileId
		{
			get
			{
				return new ObjectPropMetadata(true);
			}
		}

		public virtual ObjectPropMetadata Gender
		{
			get
			{
				return new ObjectPropMetadata(true);
			}
		}

		public virtual ObjectPropMetadata AnimalSupplierId
		{
			get
			{
				return new ObjectPropMetadata(false);
			}
		}

		public virtual NumericPropMetadata ParentAge
		{
			get
			{
				// ParentAge has no upper limit short of the largest int.
				return new NumericPropMetadata(false, 0, int.MaxValue);
			}
		}

		public virtual StringPropMetadata ParentBatchNumber
		{
			get
			{
				return new StringPropMetadata(false, 20);
			}
		}

        public virtual NumericPropMetadata MoveInWeight
		{
			get
			{
				return new NumericPropMetadata(false, 0m, 99999999m);
			}
		}

        public virtual NumericPropMetadata MoveInAge
		{
			get
			{
				// MoveInAge takes a true flag and stays within 0 to 140, unlike ParentAge, which
				// takes false.
				return new NumericPropMetadata(true, 0, 140);
			}
		}

		public virtual NumericPropMetadata ReferenceFactor
		{
			get
			{
				// ReferenceFactor is the only range here that allows negatives, centred on zero
				// from -0.5 to 0.5.
				return new NumericPropMetadata(false, -0.5m, 0.5m);
			}
		}

        public virtual StringPropMetadata DeliveryNoteNo
        {
            get
            {
                return new StringPropMetadata(false, 20);
            }
        }
	}
}
