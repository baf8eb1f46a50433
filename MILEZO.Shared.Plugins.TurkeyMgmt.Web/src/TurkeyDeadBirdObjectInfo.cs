/*
 * Declares the property metadata for dead birds at a location: when they died, their gender, the
 * death reason, how many died and the move-in they belong to. Every property is virtual and
 * returns a new instance on each read. TurkeyDeadAnimalObjectInfoV2 inherits all six unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyDeadBirdObjectInfo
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
        public virtual ObjectPropMetadata Gender
        {
            get
            {
                return new ObjectPropMetadata(true);
            }
        }

        public virtual ObjectPropMetadata DeathReason
        {
            get
            {
                return new ObjectPropMetadata(true);
            }
        }

        /// <summary>
        /// The arguments true, 1 and 999999 are the same ones used for the animal and bird counts
        /// in the move, move-out and split-gender metadata.
        /// </summary>
        public virtual NumericPropMetadata DeathCount
        {
            get
            {
                return new NumericPropMetadata(true, 1, 999999);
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
