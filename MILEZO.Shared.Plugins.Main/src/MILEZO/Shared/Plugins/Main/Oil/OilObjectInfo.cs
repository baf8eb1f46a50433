using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Oil
{
    /// <summary>
    /// Field rules for an oil entry, which must name its farm and has an optional description of up
    /// to 250 characters.
    /// </summary>
    public class OilObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(mandatory: true);
        public virtual StringPropMetadata Name => new StringPropMetadata(mandatory: true, maxLength: 100);
        public virtual StringPropMetadata Description => new StringPropMetadata(mandatory: false, maxLength: 250);
    }
}
