/*
 * Bar kinds: none, aim or actual.
 */
namespace MILEZO.MOB.Plugins.Houses.Core.Overview
{
    public enum BarType
    {
        None,

        Aim,
        
        Actual
    }

}
