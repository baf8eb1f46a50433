/*
 * Declares two portrait-only activities, one for duck broiler moves and one for turkey broiler
 * moves, which differ only in the edit fragment they give BaseEditActivity.
 */
using MILEZO.MOB.Plugins.Productions.Core.Activities.Moves;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Edit
{
    [global::Android.App.Activity(Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class DuckBroilerMoveEditActivity : BaseEditActivity
    {
        /// <summary>
        /// The id received from the base activity goes straight to the fragment factory.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id)
        {
            return DuckBroilerMoveEditFragment.NewInstance(id);
        }
    }

    [global::Android.App.Activity(Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class TurkeyBroilerMoveEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerMoveEditFragment.NewInstance(id);
        }
    }
}
