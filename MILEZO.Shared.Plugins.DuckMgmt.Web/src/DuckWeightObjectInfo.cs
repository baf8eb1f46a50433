/*
 * Duck subclass of the shared weight metadata; the V1, V2 and V3 weight types add their own
 * properties on top of it.
 */
using MILEZO.Shared.Production.Weight;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckWeightObjectInfo : WeightObjectInfo
    {
        public DuckWeightObjectInfo() : base()
        {
        }
    }
}
