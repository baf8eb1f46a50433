/*
 * Inherits all pesticide metadata unchanged, and any override added here affects only this
 * version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Pesticide.V1
{
    public class PesticideObjectInfoV1 : PesticideObjectInfo
    {
    }
}
