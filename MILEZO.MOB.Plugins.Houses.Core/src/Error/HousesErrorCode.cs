/*
 * Error codes for the houses plugin, with only a no-data code.
 */
namespace MILEZO.MOB.Plugins.Houses.Core.Error
{
    public enum HousesErrorCode
    {
        HousesNoDataError = 0
    }

}
