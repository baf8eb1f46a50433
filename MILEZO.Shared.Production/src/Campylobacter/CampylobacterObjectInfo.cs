/*
 * Describes each editable property of a Campylobacter record through a metadata object. Every
 * getter is virtual and builds a new instance on each read, so subclasses can override single
 * entries.
 */
using MILEZO.Shared.Core.Metadata;
namespace MILEZO.Shared.Production.Campylobacter
{
    public class CampylobacterObjectInfo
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
            
        public virtual ObjectPropMetadata VeterinarianId {
            get {
                return new ObjectPropMetadata(true);
            }
        }

        /// <summary>
        /// Description is the only member here built with false as its first argument, plus a
        /// second argument of 250.
        /// </summary>
        public virtual StringPropMetadata Description {
            get {
                return new StringPropMetadata (false, 250);
            }
        }
    }
}
