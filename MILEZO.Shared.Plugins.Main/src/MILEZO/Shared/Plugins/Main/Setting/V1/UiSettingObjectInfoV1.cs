/*
 * Inherits all UI setting metadata unchanged, and any override added here affects only this
 * version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Setting.V1
{
    public class UiSettingObjectInfoV1 : UiSettingObjectInfo
    {
    }
}
