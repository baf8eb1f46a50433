/*
 * Inherits all water service metadata unchanged, and any override added here affects only this
 * version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.WaterService.V1
{
    public class WaterServiceObjectInfoV1 : WaterServiceObjectInfo
    {
    }
}
