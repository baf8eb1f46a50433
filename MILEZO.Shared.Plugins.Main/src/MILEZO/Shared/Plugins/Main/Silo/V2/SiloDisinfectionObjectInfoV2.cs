/*
 * Derives from the base class rather than V1, so DisinfectantId passes true again.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo.V2
{
    public class SiloDisinfectionObjectInfoV2 : SiloDisinfectionObjectInfo
    {
    }
}
