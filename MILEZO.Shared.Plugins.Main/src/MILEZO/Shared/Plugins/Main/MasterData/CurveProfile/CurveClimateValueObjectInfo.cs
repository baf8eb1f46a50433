using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile
{
    /// <summary>
    /// Rules for one climate day of a curve profile. Min and max are checked separately, so nothing
    /// here keeps min at or below max.
    /// </summary>
    public class CurveClimateValueObjectInfo
    {
        public virtual ObjectPropMetadata CurveProfileId => new ObjectPropMetadata(mandatory: true);
        public virtual BooleanPropMetadata IsAuto => new BooleanPropMetadata(mandatory: true);
        public virtual NumericPropMetadata Day => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 999);
        public virtual NumericPropMetadata TemperatureMin => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 45);
        public virtual NumericPropMetadata TemperatureMax => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 45);
        /// <summary>
        /// Humidity is a fraction from 0 to 1, so 65% is stored as 0.65.
        /// </summary>
        public virtual NumericPropMetadata HumidityMin => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 1);
        public virtual NumericPropMetadata HumidityMax => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 1);
    }
}
