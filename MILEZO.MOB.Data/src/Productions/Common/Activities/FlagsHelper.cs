namespace MILEZO.MOB.Data.Productions.Common.Activities
{
    /// <summary>
    /// Tests the bits of a combined <see cref="ProductionDailyDataType"/> value.
    /// </summary>
    public static class FlagsHelper
    {
        /// <summary>
        /// True when every bit of flag is set in value; for example Deadbirds | Weights holds
        /// Weights but not EggCounts.
        /// </summary>
        public static bool IsSet(ProductionDailyDataType value, ProductionDailyDataType flag)
        {
            return (value & flag) == flag;
        }
    }
}
