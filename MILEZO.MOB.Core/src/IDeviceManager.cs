/*
 * String device details, sent with token requests by OAuthApiManager.
 */
namespace MILEZO.MOB.Core
{
  public interface IDeviceManager
  {
    string OS { get; }
    string OSVersion { get; }
    string Manufacturer { get; }
    string Model { get; }
    string DeviceId { get; }
  }
}
