using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile
{
    /// <summary>
    /// Rules for one water day of a curve profile. The min and max factors are bounded
    /// independently between 0 and 99.
    /// </summary>
    public class CurveWaterValueObjectInfo
    {
        public virtual ObjectPropMetadata CurveProfileId => new ObjectPropMetadata(mandatory: true);
        public virtual BooleanPropMetadata IsAuto => new BooleanPropMetadata(mandatory: true);
        public virtual NumericPropMetadata Day => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 999);
        public virtual NumericPropMetadata MinFactor => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 99);
        public virtual NumericPropMetadata MaxFactor=> new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 99);
    }
}
