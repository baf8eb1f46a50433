/*
 * Opens the turkey broiler vaccination edit screen as a portrait activity with the app theme and
 * name. Its single task is to return the fragment for the record id supplied by the base edit
 * activity.
 */
using Android.App;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Core.Resources;
using Android.Content;
using MILEZO.MOB.UI.Property.UI;
using Android.Content.PM;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Runtime;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Error;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Model;
using System.Dynamic;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    /// <summary>
    /// نمایش فعالیتهای انجام شده برای طیور
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerVaccinationEditActivity : BaseEditActivity
    {
        /// <summary>
        /// Going through NewInstance puts the id into the fragment's Arguments via CreateArgument.
        /// Creating the fragment any other way would leave it without the record id.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerVaccinationEditFragment.NewInstance(id);
        }
    }
}
