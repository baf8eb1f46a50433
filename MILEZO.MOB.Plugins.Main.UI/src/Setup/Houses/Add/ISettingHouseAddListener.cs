/*
 * Callback for when house adding closes, passing the sender and result intent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Add
{
    interface ISettingHouseAddListener
    {
        void OnHouseAddClosed(object sender, Intent intent);
    }
}
