/*
 * Describes each editable property of a dead-bird record through a metadata object. Each virtual
 * getter returns a new instance on every read, so overriding one property leaves the others
 * untouched.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.DeadBird
{
    public class DeadBirdObjectInfo
    {
        public virtual ObjectPropMetadata LocationId
        {
            get {
                return new ObjectPropMetadata (true);
            }
        }

        public virtual TickPropMetadata ActivityTick
        {
            get {
                return new TickPropMetadata (true);
            }
        }

        public virtual ObjectPropMetadata DeathReason {
            get {
                return new ObjectPropMetadata (true);
            }
        }

        /// <summary>
        /// DeathCount is the only numeric entry, and the only one given the extra arguments 1 and
        /// 999999.
        /// </summary>
        public virtual NumericPropMetadata DeathCount {
            get {
                return new NumericPropMetadata (true, 1, 999999);
            }
        }

        public virtual ObjectPropMetadata MoveInId
		{
			get {
				return new ObjectPropMetadata (true);
			}
		}     
	}
}
