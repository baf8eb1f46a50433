/*
 * Portrait-locked activity that plugs the layer-commercial egg count into the shared edit
 * activity. It does so by returning the matching edit fragment, built from the record id, batch
 * day and production data the base activity passes in.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Edit
{
    [Activity(Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
            ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class LayerCommercialEggCountEditActivity : BaseEggCountEditActivity
    {
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return LayerCommercialEggCountEditFragment.NewInstance(id, batchDay, prodData);
        }
    }
}
