/*
 * Hosts the chicken broiler treatment editor in portrait orientation, supplying a
 * ChickenBroilerTreatmentEditFragment created for the given record id as its edit fragment.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit
{
    using Android.App;
    using Android.Content.PM;

    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerTreatmentEditActivity: BaseEditActivity
    {
        protected override MILEZO.MOB.UI.BaseFragment GetEditFragment(string id)
        {
            return ChickenBroilerTreatmentEditFragment.NewInstance(id);
        }
    }
}
