/*
 * Holds only the metadata id string for the planned batch days property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class PlanBatchDaysProperty
    {
        public static readonly string METADATA_ID = "planbatchdays";
    }
}
