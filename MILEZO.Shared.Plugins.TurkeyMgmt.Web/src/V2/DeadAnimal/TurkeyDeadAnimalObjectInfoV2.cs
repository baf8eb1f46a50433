/*
 * V2 dead animal metadata that reuses TurkeyDeadBirdObjectInfo unchanged.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.DeadAnimal
{
    public class TurkeyDeadAnimalObjectInfoV2 : TurkeyDeadBirdObjectInfo
    {
    }
}
