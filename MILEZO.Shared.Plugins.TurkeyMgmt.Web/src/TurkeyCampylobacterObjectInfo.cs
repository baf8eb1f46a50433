/*
 * Declares the property metadata for a campylobacter record: location, activity time, veterinarian
 * and a text description. Every getter is virtual and builds a new metadata object on each read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyCampylobacterObjectInfo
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
        public virtual ObjectPropMetadata VeterinarianId
        {
            get
            {
                return new ObjectPropMetadata(true);
            }
        }
        /// <summary>
        /// Description is the only property here built with false. It also takes 250 as its size
        /// argument.
        /// </summary>
        public virtual StringPropMetadata Description
        {
            get
            {
                return new StringPropMetadata(false, 250);
            }
        }
    }
}
