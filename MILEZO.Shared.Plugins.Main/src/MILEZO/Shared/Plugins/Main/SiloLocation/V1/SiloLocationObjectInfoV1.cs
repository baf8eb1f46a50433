/*
 * Inherits both silo location references unchanged, and any override added here affects only this
 * version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.SiloLocation.V1
{
    public class SiloLocationObjectInfoV1 : SiloLocationObjectInfo
    {
    }
}
