/*
 * Defines the plugin's error codes, which the error helper resolves by name.
 */
namespace MILEZO.MOB.Plugins.SiloMngt.Core.Error
{
    public enum SiloMngtErrorCode
    {
        INVALID_CALL = -1000,
    }
}
