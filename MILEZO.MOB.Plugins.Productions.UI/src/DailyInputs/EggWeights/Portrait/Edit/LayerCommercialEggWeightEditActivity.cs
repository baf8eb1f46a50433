/*
 * Android activity, fixed to portrait, that hosts the layer commercial egg weight edit screen and
 * supplies its fragment built from the entry id, batch day and production data.
 */
using Android.App;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Edit
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LayerCommercialEggWeightEditActivity : BaseEggWeightEditActivity
    {
        protected override BaseFragment GetEditFragment(string id, int batchDay, MILEZO.MOB.Data.Productions.ProductionData prodData)
        {
            return LayerCommercialEggWeightEditFragment.NewInstance(id, batchDay, prodData);
        }
    }
}
