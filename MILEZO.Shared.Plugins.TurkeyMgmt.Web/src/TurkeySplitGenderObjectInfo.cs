/*
 * Declares the property metadata for splitting a flock by gender at a location. Of the two
 * genders, only the female count is described.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeySplitGenderObjectInfo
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

        /// <summary>
        /// The arguments true, 1 and 999999 match those of the dead bird DeathCount and the move
        /// and move-out counts.
        /// </summary>
        public virtual NumericPropMetadata NumberOfFemale
        {
            get
            {
                return new NumericPropMetadata(true, 1, 999999);
            }
        }
    }
}
