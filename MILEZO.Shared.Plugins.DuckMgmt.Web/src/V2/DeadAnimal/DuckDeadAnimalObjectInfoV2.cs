/*
 * Version 2 dead-animal metadata, built unchanged on the duck dead-bird type.
 */
namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.DeadAnimal
{
    public class DuckDeadAnimalObjectInfoV2 : DuckDeadBirdObjectInfo
    {
        public DuckDeadAnimalObjectInfoV2() : base()
        {
        }
    }
}
