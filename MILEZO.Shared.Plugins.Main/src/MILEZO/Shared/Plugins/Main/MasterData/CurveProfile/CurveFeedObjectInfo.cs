using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile
{
    /// <summary>
    /// Rules for a feed curve within a profile. The five component slots are optional, so a feed
    /// may use between zero and five components.
    /// </summary>
    public class CurveFeedObjectInfo
    {
        public virtual ObjectPropMetadata CurveProfileId => new ObjectPropMetadata(mandatory: true);
        public virtual BooleanPropMetadata IsHardChange => new BooleanPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata Gender => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata Component01Id => new ObjectPropMetadata(mandatory: false);
        public virtual ObjectPropMetadata Component02Id => new ObjectPropMetadata(mandatory: false);
        public virtual ObjectPropMetadata Component03Id => new ObjectPropMetadata(mandatory: false);
        public virtual ObjectPropMetadata Component04Id => new ObjectPropMetadata(mandatory: false);
        public virtual ObjectPropMetadata Component05Id => new ObjectPropMetadata(mandatory: false);
    }
}
