using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile
{
    /// <summary>
    /// Rules for one feed day, tied to both a profile and a feed curve. Feed min and max are
    /// bounded independently, so their order is not enforced here.
    /// </summary>
    public class CurveFeedValueObjectInfo
    {
        public virtual ObjectPropMetadata CurveProfileId => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata FeedCurveId => new ObjectPropMetadata(mandatory: true);
        public virtual BooleanPropMetadata IsAuto => new BooleanPropMetadata(mandatory: true);
        public virtual NumericPropMetadata Day => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 999);
        public virtual NumericPropMetadata WeightPerAnimal => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 99999999);
        public virtual NumericPropMetadata FeedPerAnimalMin => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 99999);
        public virtual NumericPropMetadata FeedPerAnimalMax => new NumericPropMetadata(mandatory: true, minValue: 0, maxValue: 99999);
        /// <summary>
        /// Component shares are fractions from 0 to 1, for example 0.25 for a quarter. Each is
        /// checked alone, so nothing here makes the five add up to 1.
        /// </summary>
        public virtual NumericPropMetadata Component01Percentage => new NumericPropMetadata(mandatory: false, minValue: 0, maxValue: 1);
        public virtual NumericPropMetadata Component02Percentage => new NumericPropMetadata(mandatory: false, minValue: 0, maxValue: 1);
        public virtual NumericPropMetadata Component03Percentage => new NumericPropMetadata(mandatory: false, minValue: 0, maxValue: 1);
        public virtual NumericPropMetadata Component04Percentage => new NumericPropMetadata(mandatory: false, minValue: 0, maxValue: 1);
        public virtual NumericPropMetadata Component05Percentage => new NumericPropMetadata(mandatory: false, minValue: 0, maxValue: 1);
    }
}
