/*
 * Field metadata for batch reminders. Each virtual getter builds a new object on every read:
 * BatchDay is built with 0 and 999, and Description with 250.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder
{
    public class BatchReminderObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(true);

        public virtual NumericPropMetadata BatchDay => new NumericPropMetadata(true, 0, 999);

        public virtual StringPropMetadata Description => new StringPropMetadata(false, 250);
    }
}
