/*
 * Declares the property metadata for moving birds out of a location: activity time, bird count,
 * move-in, loading start, feeding-line-empty time, catcher, receipt number and service number. Of
 * its nine properties, FeedingLineEmptyTick, AnimalCatcherId, ReceiptNo and ServiceNo are the four
 * built with false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyMoveOutObjectInfo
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

        public virtual NumericPropMetadata NumberOfBirds
        {
            get
            {
                return new NumericPropMetadata(true, 1, 999999);
            }
        }

        /// <summary>
        /// FeedingLineEmptyTick is one of three tick properties, alongside ActivityTick and
        /// StartOfLoadingTick. It is the only one of them passed false.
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

        /// <summary>
        /// ReceiptNo and ServiceNo share the arguments false and 20.
        /// </summary>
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
