/*
 * Version 1 location metadata that overrides ProductionType and EquipmentType to pass the flag
 * false, while the other columns come from LocationObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    #region Versioned Metadata Class

    public class LocationObjectInfoV1 : LocationObjectInfo
    {
        #region Columns

        public override ObjectPropMetadata ProductionType { get { return new ObjectPropMetadata(false); } }

        public override ObjectPropMetadata EquipmentType { get { return new ObjectPropMetadata(false); } }
        #endregion

    }
    #endregion
}
