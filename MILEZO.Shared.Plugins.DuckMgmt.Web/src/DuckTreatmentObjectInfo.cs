/*
 * Duck subclass of the shared treatment metadata, inheriting every property unchanged from the
 * base type.
 */
using MILEZO.Shared.Production.Treatment;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckTreatmentObjectInfo : TreatmentObjectInfo
    {
        public DuckTreatmentObjectInfo() : base()
        {
        }
    }
}
