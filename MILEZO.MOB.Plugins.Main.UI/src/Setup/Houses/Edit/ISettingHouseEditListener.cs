/*
 * Callback for when house editing closes, receiving the sender and its result intent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Edit
{
    interface ISettingHouseEditListener
    {
        void OnHouseEditClosed(object sender, Intent intent);
    }
}
