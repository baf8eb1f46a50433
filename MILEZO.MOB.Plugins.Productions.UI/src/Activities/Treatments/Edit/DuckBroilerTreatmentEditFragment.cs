/*
 * Edit fragment for duck broiler treatments. It resolves its controller from the application
 * container and wraps the current model data in its adapter.
 */
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.UI;
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit {
    internal class DuckBroilerTreatmentEditFragment : BaseTreatmentEditFragment<
        DuckBroilerTreatment,
        DuckBroilerTreatmentManager
    > {
        public static DuckBroilerTreatmentEditFragment NewInstance(string id) {
            // The id is stored in the arguments so it survives recreation.
            var fragment = new DuckBroilerTreatmentEditFragment {
                Arguments = CreateArgument(id)
            };
            return fragment;
        }

        public override BaseTreatmentController<
            DuckBroilerTreatment,
            DuckBroilerTreatmentManager
            > GetController() {
            return AppState.Instance.Container.GetInstance<DuckBroilerTreatmentController>();
        }

        public override BaseTreatmentEditAdapter<
            DuckBroilerTreatment
            > GetAdapter() {
            // Reads Data.ModelData, so Data must already be set when this is called.
            return new DuckBroilerTreatmentEditAdapter(Data.ModelData);
        }
    }
}
