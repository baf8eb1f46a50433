using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile
{
    /// <summary>
    /// Rules for the head record of a curve profile. The farm, name, production type, environment
    /// type and breed name are all required.
    /// </summary>
    public class CurveProfileObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(mandatory: true);
        public virtual StringPropMetadata Name => new StringPropMetadata(mandatory: true, maxLength: 100);
        public virtual ObjectPropMetadata ProductionType => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata EnvironmentType => new ObjectPropMetadata(mandatory: true);
        public virtual StringPropMetadata BreedName => new StringPropMetadata(mandatory: true, maxLength: 100);
    }
}
