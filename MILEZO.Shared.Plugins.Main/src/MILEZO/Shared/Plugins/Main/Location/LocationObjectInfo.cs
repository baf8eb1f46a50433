using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location
{
    /// <summary>
    /// Rules for a location. The parent is mandatory, so every location must refer to a parent.
    /// </summary>
    public class LocationObjectInfo
    {
        public virtual StringPropMetadata Name => new StringPropMetadata(mandatory: true, maxLength: 100);
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata ParentId => new ObjectPropMetadata(mandatory: true);
        /// <summary>
        /// Priority is optional and bounded to the non-negative range of int, so a value of 0
        /// passes.
        /// </summary>
        public virtual NumericPropMetadata Priority => new NumericPropMetadata(mandatory: false, minValue: 0, maxValue: int.MaxValue);
        public virtual ObjectPropMetadata LocationType => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata ProductionType => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata EquipmentType => new ObjectPropMetadata(mandatory: false);
    }
}
