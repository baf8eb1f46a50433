/*
 * Inherits all power service metadata unchanged, and any override added here affects only this
 * version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.PowerService.V1
{
    public class PowerServiceObjectInfoV1 : PowerServiceObjectInfo
    {
    }
}
