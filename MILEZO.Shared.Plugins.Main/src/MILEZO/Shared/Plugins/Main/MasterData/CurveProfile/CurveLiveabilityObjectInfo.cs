using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile
{
    /// <summary>
    /// Rules for one liveability day of a curve profile; every field is required.
    /// </summary>
    public class CurveLiveabilityObjectInfo
    {
        public virtual ObjectPropMetadata CurveProfileId => new ObjectPropMetadata(mandatory: true);
        public virtual BooleanPropMetadata IsAuto => new BooleanPropMetadata(mandatory: true);
        public virtual NumericPropMetadata Day => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 999);
        /// <summary>
        /// Capped at 99, which is the same scale as the water factors but unlike the 0-to-1
        /// humidity fractions.
        /// </summary>
        public virtual NumericPropMetadata Liveability => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 99);
    }
}
