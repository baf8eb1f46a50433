/*
 * Declares the property metadata for moving animals from LocationId to TargetLocationId. It covers
 * activity time, animal count, gender, move weight, the related move-in and service details.
 * MoveWeight, SupportingServiceId and ServiceNo are built with false, and the rest with true. Each
 * virtual getter returns a new object, so overriding one does not affect the others.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyMoveObjectInfo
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
        /// The numeric arguments here are 0 and 30, much narrower than the 1 to 999999 passed for
        /// NumberOfAnimals.
        /// </summary>
        public virtual NumericPropMetadata MoveWeight
        {
            get
            {
                return new NumericPropMetadata(false, 0, 30);
            }
        }
        public virtual NumericPropMetadata NumberOfAnimals
        {
            get
            {
                return new NumericPropMetadata(true, 1, 999999);
            }
        }

        public virtual ObjectPropMetadata Gender
        {
            get
            {
                return new ObjectPropMetadata(true);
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

        /// <summary>
        /// ServiceNo takes 20 as its size argument, the same value used for ReceiptNo and ServiceNo
        /// in the move-out metadata.
        /// </summary>
        public virtual StringPropMetadata ServiceNo
        {
            get
            {
                return new StringPropMetadata(false, 20);
            }
        }
    }
}
