/*
 * Inherits all silo maintenance metadata unchanged, and any override added here affects only this
 * version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public class SiloMaintenanceObjectInfoV1 : SiloMaintenanceObjectInfo
    {
    }
}
