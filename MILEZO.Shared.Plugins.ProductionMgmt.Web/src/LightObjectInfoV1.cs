/*
 * Exposes the light metadata under the V1 namespace without overriding any of it.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1
{
    public class LightObjectInfoV1 : LightObjectInfo
    {
    }
}
