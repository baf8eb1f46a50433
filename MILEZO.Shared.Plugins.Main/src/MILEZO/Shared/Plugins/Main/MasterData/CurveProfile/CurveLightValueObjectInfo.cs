using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile
{
    /// <summary>
    /// Rules for one lighting period on a day of a curve profile; the start and end are validated
    /// independently.
    /// </summary>
    public class CurveLightValueObjectInfo
    {
        public virtual ObjectPropMetadata CurveProfileId => new ObjectPropMetadata(mandatory: true);
        public virtual NumericPropMetadata Day => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 999);
        /// <summary>
        /// Times are seconds from midnight, so 86400 is the end of the day.
        /// </summary>
        public virtual NumericPropMetadata StartTime => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 86400);
        /// <summary>
        /// 24 * 3600 + 1 = 86401, which is one second above the start time's upper limit.
        /// </summary>
        public virtual NumericPropMetadata EndTime => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 24 * 3600 + 1);
        public virtual NumericPropMetadata Intensity => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 999);
    }
}
