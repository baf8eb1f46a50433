/*
 * Broiler-specific weight metadata; the versioned subclasses add uniformity entries.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.Weight;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerWeightObjectInfo : WeightObjectInfo
    {
    }
}
