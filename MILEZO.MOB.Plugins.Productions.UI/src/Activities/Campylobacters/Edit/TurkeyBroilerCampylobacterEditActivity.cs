/*
 * Portrait activity whose edit screen is the turkey broiler campylobacter edit fragment, which
 * GetEditFragment creates for the given id.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit
{
    using Android.App;
    using Android.Content.PM;
    using MILEZO.MOB.UI;

    [Activity(Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name")]
    public class TurkeyBroilerCampylobacterEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerCampylobacterEditFragment.NewInstance(id);
        }
    }
}
