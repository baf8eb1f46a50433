/*
 * Registers a portrait-only Android activity for editing chicken broiler move-ins, whose
 * GetEditFragment turns the record id it receives into the chicken broiler edit fragment.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using Android.Content.PM;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerMoveInEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return ChickenBroilerMoveInEditFragment.NewInstance(id);
        }
    }
}//end namespace
