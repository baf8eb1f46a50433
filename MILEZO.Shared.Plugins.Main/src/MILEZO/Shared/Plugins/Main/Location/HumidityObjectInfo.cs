using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location
{
    /// <summary>
    /// Rules for a humidity reading at a location at a given tick.
    /// </summary>
    public class HumidityObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(mandatory: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(mandatory: true);
        /// <summary>
        /// Humidity is a fraction from 0 to 1, matching the climate curve bounds.
        /// </summary>
        public virtual NumericPropMetadata Humidity => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 1);
    }
}
