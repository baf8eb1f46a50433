/*
 * Broiler-specific treatment metadata, inheriting all of TreatmentObjectInfo unchanged.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.Treatment;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerTreatmentObjectInfo : TreatmentObjectInfo
    {
    }
}
