/*
 * Supplies the treatment activity's tick-date metadata key, a constant string distinct from the
 * "activitytick" key the vaccination properties use.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class ActivityTickProperty
    {
        public static readonly string METADATA_ID = "activitytickdate";
    }
}
