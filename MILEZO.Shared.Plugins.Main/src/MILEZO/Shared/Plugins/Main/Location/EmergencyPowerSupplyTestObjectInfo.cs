using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location
{
    /// <summary>
    /// Rules for recording an emergency power test at a location; the location, time and pass
    /// result are required, and the comment is optional.
    /// </summary>
    public class EmergencyPowerSupplyTestObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(mandatory: true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(mandatory: true);
        public virtual BooleanPropMetadata Passed => new BooleanPropMetadata(mandatory: true);
        public virtual StringPropMetadata Comment => new StringPropMetadata(mandatory: false, maxLength: 255);
    }
}
