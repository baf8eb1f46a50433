/*
 * Declares the layer-commercial edit fragment and two portrait-locked Android activities that
 * create the duck and turkey broiler edit fragments for a record id. The fragment, like the other
 * treatment edit fragments, gets its controller from the application container and builds its
 * adapter over the current model data.
 */
using System.ComponentModel;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit {
    internal class LayerCommercialTreatmentEditFragment : BaseTreatmentEditFragment<
        LayerCommercialTreatment,
        LayerCommercialTreatmentManager
    > {
        public static LayerCommercialTreatmentEditFragment NewInstance(string id) {
            // Arguments hold the id so that it survives recreation.
            var fragment = new LayerCommercialTreatmentEditFragment {
                Arguments = CreateArgument(id)
            };
            return fragment;
        }

        public override BaseTreatmentController<
            LayerCommercialTreatment,
            LayerCommercialTreatmentManager
            > GetController() {
            // The controller instance comes from the application container.
            return AppState.Instance.Container.GetInstance<LayerCommercialTreatmentController>();
        }

        public override BaseTreatmentEditAdapter<
            LayerCommercialTreatment
            > GetAdapter() {
            // Reads Data.ModelData, so Data must already be set when this is called.
            return new LayerCommercialTreatmentEditAdapter(Data.ModelData);
        }
    }

    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DuckBroilerTreatmentEditActivity : BaseEditActivity {
        /// <summary>
        /// The base edit activity supplies the id, which reaches the fragment through its
        /// arguments.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id) {
            return DuckBroilerTreatmentEditFragment.NewInstance(id);
        }
    }

    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerTreatmentEditActivity : BaseEditActivity {
        /// <summary>
        /// Works the same way as the duck activity, but builds the turkey broiler fragment.
        /// </summary>
        protected override BaseFragment GetEditFragment(string id) {
            return TurkeyBroilerTreatmentEditFragment.NewInstance(id);
        }
    }
}
