/*
 * Duck subclass of the shared dead-bird metadata type that adds nothing of its own, so every
 * property comes unchanged from the base.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.DeadBird;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckDeadBirdObjectInfo : DeadBirdObjectInfo
    {
        public DuckDeadBirdObjectInfo() : base()
        {
        }
    }
}
