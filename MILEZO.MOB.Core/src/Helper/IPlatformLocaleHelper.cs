/*
 * Platform hook that applies a locale given as a string.
 */
namespace MILEZO.MOB.Core.Helper
{
  public interface IPlatformLocaleHelper
  {
    void UpdateLocale(string localeString);
  }
}
