/*
 * Cases a farm reselection can take, including creating, switching, or having no farm.
 */
namespace MILEZO.MOB.Plugins.Main.Core.Farms.Reselect
{
    public enum FarmReselectType
    {
        None,
        CreateFarmType1,
        CreateFarmType2,
        SwitchFarm,
        NoFarm,
        NoOrganization,
    }
}
