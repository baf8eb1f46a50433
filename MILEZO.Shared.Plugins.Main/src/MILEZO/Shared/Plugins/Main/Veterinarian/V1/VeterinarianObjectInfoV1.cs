/*
 * Inherits all veterinarian metadata unchanged, and any override added here affects only this
 * version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Veterinarian.V1
{
    public class VeterinarianObjectInfoV1 : VeterinarianObjectInfo
    {
    }
}
