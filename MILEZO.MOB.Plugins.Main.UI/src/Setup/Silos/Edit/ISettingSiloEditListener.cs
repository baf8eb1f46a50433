/*
 * Callback for when silo editing closes, passing the sender and result intent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Edit
{
    interface ISettingSiloEditListener
    {
        void OnSiloEditClosed(object sender, Intent intent);
    }
}
