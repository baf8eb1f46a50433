/*
 * Hosts the broiler vaccination edit screen in portrait, handing the record id to a new
 * ChickenBroilerVaccinationEditFragment.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerVaccinationEditActivity : BaseEditActivity
    {
        /// <summary>
        /// Each call creates a new fragment that carries the id in its arguments.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id)
        {
            return ChickenBroilerVaccinationEditFragment.NewInstance(id);
        }
    }
}
