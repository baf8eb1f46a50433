/*
 * Declares the chicken broiler treatment add adapter and a portrait-locked activity whose add
 * screen is a chicken broiler treatment add fragment built for the given location id.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add
{
    /// <summary>
    /// Adds no behaviour; it only fixes the model type of BaseTreatmentAddAdapter.
    /// </summary>
    internal class ChickenBroilerTreatmentAddAdapter : BaseTreatmentAddAdapter<ChickenBroilerTreatment>
    {
        public ChickenBroilerTreatmentAddAdapter(ModelData<ChickenBroilerTreatment> datas) : base(datas)
        {
        }
    }
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerTreatmentAddActivity : BaseAddActivity
    {
        protected override BaseFragment GetAddFragment(string locationId)
        {
            return ChickenBroilerTreatmentAddFragment.NewInstance(locationId);
        }
    }
}
