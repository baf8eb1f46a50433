/*
 * Duck subclass of the shared litter-quality metadata with no members of its own; the V1 type
 * derives from it unchanged.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.MaintainLitterQuality;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckMaintainLitterQualityObjectInfo : MaintainLitterQualityObjectInfo
    {
        public DuckMaintainLitterQualityObjectInfo() : base()
        {
        }
    }
}
