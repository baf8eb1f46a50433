/*
 * Broiler-specific dead bird metadata, inheriting all of DeadBirdObjectInfo unchanged.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.DeadBird;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerDeadBirdObjectInfo : DeadBirdObjectInfo
    {
    }
}
