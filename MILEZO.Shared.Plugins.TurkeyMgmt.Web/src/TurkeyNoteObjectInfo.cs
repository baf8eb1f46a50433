/*
 * Declares the property metadata for a free-text note tied to a location and an activity time.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyNoteObjectInfo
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
        /// Note passes false with 500, which is twice the 250 used for the campylobacter
        /// Description.
        /// </summary>
        public virtual StringPropMetadata Note
        {
            get
            {
                return new StringPropMetadata(false, 500);
            }
        }
    }
}
