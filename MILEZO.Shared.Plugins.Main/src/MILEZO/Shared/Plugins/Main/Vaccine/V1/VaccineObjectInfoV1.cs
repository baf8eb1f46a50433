/*
 * Inherits all vaccine metadata unchanged, and any override added here affects only this version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Vaccine.V1
{
    public class VaccineObjectInfoV1 : VaccineObjectInfo
    {
    }
}
