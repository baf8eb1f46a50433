/*
 * Declares four portrait-only activities, one each for layer commercial, duck broiler, chicken
 * broiler and turkey broiler weights. Each inherits intent reading, state saving and fragment
 * placement from BaseWeightEditActivity. Each only supplies the matching edit fragment, passing
 * the id, batch day and production data through unchanged.
 */
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit
{
    /// <summary>
    /// Registers the activity with the application theme, the app name label and a fixed portrait
    /// orientation; the three activities below repeat the same settings.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme",
       ScreenOrientation = ScreenOrientation.Portrait,
       Label = "@string/app_name")]
    public class LayerCommercialWeightEditActivity : BaseWeightEditActivity
    {
        /// <summary>
        /// Called by the base OnCreate only on first creation, not when restoring from saved state.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return LayerCommercialWeightEditFragment.NewInstance(id, batchDay, prodData);
        }
    }

    [Activity(Theme = "@style/ApplicationTheme",
       ScreenOrientation = ScreenOrientation.Portrait,
       Label = "@string/app_name")]
    public class DuckBroilerWeightEditActivity : BaseWeightEditActivity
    {
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return DuckBroilerWeightEditFragment.NewInstance(id, batchDay, prodData);
        }
    }

    [Activity(Theme = "@style/ApplicationTheme",
       ScreenOrientation = ScreenOrientation.Portrait,
       Label = "@string/app_name")]
    public class ChickenBroilerWeightEditActivity : BaseWeightEditActivity
    {
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return ChickenBroilerWeightEditFragment.NewInstance(id, batchDay, prodData);
        }
    }

    [Activity(Theme = "@style/ApplicationTheme",
       ScreenOrientation = ScreenOrientation.Portrait,
       Label = "@string/app_name")]
    public class TurkeyBroilerWeightEditActivity : BaseWeightEditActivity
    {
        /// <summary>
        /// The turkey fragment returned here is the only one that overrides HandlePropertyIsDirty.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return TurkeyBroilerWeightEditFragment.NewInstance(id, batchDay, prodData);
        }
    }
}
