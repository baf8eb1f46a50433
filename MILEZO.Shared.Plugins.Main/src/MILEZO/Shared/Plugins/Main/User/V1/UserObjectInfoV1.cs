/*
 * Inherits all user metadata unchanged, and any override added here affects only this version.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.User.V1
{
    public class UserObjectInfoV1 : UserObjectInfo
    {
    }
}
