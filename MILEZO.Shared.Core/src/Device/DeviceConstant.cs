/*
 * Names the request headers a client sends to describe its device and app, each paired with
 * minimum and maximum lengths for its value.
 */
namespace MILEZO.Shared.Core.Device
{
    /// <summary>
    /// These are const fields, so their values are copied into calling assemblies at compile time,
    /// and changing one means rebuilding every assembly that uses it.
    /// </summary>
    public class DeviceConstant
    {
        #region Device constants

        #region request header keys

        /// <summary>
        /// Every header needs at least one character, and the device ID allows the longest value at
        /// 256.
        /// </summary>
        public const string DEVICE_ID = "X-DeviceID";
        public const int DEVICE_ID_MIN_LENGTH = 1;
        public const int DEVICE_ID_MAX_LENGTH = 256;

        public const string OS = "X-OS";
        public const int OS_MIN_LENGTH = 1;
        public const int OS_MAX_LENGTH = 32;

        public const string OS_VERSION = "X-OSVersion";
        public const int OS_VERSION_MIN_LENGTH = 1;
        public const int OS_VERSION_MAX_LENGTH = 32;

        public const string MANUFACTURER = "X-Manufacturer";
        public const int MANUFACTURER_MIN_LENGTH = 1;
        public const int MANUFACTURER_MAX_LENGTH = 50;

        public const string MODEL = "X-Model";
        public const int MODEL_MIN_LENGTH = 1;
        public const int MODEL_MAX_LENGTH = 100;

        public const string APP_VERSION = "X-AppVersion";
        public const int APP_VERSION_MIN_LENGTH = 1;
        public const int APP_VERSION_MAX_LENGTH = 32;

        #endregion

        #endregion
    }
}
