/*
 * A portrait-locked Android activity that gives the shared edit activity a chicken broiler edit
 * fragment.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name"
        , ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerFeedConsumptionEditActivity : BaseFeedConsumptionEditActivity
    {
        /// <summary>
        /// Passes the record id, batch day and production data through to the fragment unchanged.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return ChickenBroilerFeedConsumptionEditFragment.NewInstance(id, batchDay, prodData);
        }
    }
}
