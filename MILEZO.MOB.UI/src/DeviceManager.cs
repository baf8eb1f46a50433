/*
 * Captures the Android device's OS name, release version, manufacturer, model and
 * Secure.ANDROID_ID once, in the constructor, and exposes them as read-only IDeviceManager
 * properties.
 */
using Android.OS;
using Android.Provider;

using MILEZO.MOB.Core;

namespace MILEZO.MOB.UI
{
    public class DeviceManager : IDeviceManager
    {
        public string OS { get; }
        public string OSVersion { get; }
        public string Manufacturer { get; }
        public string Model { get; }
        public string DeviceId { get; }

        public DeviceManager()
        {
            OS = "Android";
            OSVersion = Build.VERSION.Release;
            Manufacturer = Build.Manufacturer;
            Model = Build.Model;
            // AppState.Instance.Application must already be set when this object is constructed,
            // since its context supplies the ContentResolver.
            DeviceId = Settings.Secure.GetString(
                AppState.Instance.Application.ApplicationContext.ContentResolver,
                Settings.Secure.AndroidId);
        }
    }
}
