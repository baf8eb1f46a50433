/*
 * Holds only the metadata id string for the aim-for-today per-bird property, as a static readonly
 * field.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties
{
    public static class AimForTodayPerBirdProperty
    {
        public readonly static string METADATA_ID = "aimfortodayperbird";
    }
}
