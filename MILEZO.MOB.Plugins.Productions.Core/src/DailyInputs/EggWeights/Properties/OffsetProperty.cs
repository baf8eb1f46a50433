/*
 * Holds only the metadata id string for an offset property.
 */
namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Properties
{
    public static class OffsetProperty
    {
        #region IDs
        public static readonly string METADATA_ID = "offset";
        #endregion
    }
}
