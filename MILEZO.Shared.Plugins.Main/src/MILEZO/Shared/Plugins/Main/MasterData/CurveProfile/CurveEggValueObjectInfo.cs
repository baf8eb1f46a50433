using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile
{
    /// <summary>
    /// Rules for one egg production day of a curve profile; all fields are required.
    /// </summary>
    public class CurveEggValueObjectInfo
    {
        public virtual ObjectPropMetadata CurveProfileId => new ObjectPropMetadata(mandatory: true);
        public virtual NumericPropMetadata Day => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 999);
        public virtual BooleanPropMetadata IsAuto => new BooleanPropMetadata(mandatory: true);
        /// <summary>
        /// The cumulative values are each bounded on their own, so nothing here keeps them rising
        /// from day to day.
        /// </summary>
        public virtual NumericPropMetadata EggMassCum => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 999);
        public virtual NumericPropMetadata EggsPerHenHousedCum => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 9999);
    }
}
