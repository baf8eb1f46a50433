/*
 * Supplies the metadata identifier string that names the activity tick property of egg count
 * records.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts.Properties
{
    public static class ActivityTickProperty
    {
        public static readonly string METADATA_ID = "activitytick";
    }
}
