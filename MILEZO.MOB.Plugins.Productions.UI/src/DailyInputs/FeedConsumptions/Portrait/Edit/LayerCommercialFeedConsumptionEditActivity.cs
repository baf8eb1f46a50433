/*
 * Portrait-only activity for editing a layer commercial feed-consumption input. It gives the
 * generic edit activity the matching fragment, built from the record id, batch day and production
 * data.
 */
using Android.App;
using Android.OS;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LayerCommercialFeedConsumptionEditActivity : BaseFeedConsumptionEditActivity
    {
        protected override MILEZO.MOB.UI.BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return LayerCommercialFeedConsumptionEditFragment.NewInstance(id, batchDay, prodData);
        }
    }
}
