/*
 * Callback for when silo adding closes, passing the sender and result intent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Add
{
    interface ISettingSiloAddListener
    {
        void OnSiloAddClosed(object sender, Intent intent);
    }
}
