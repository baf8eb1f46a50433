/*
 * Edit fragment for chicken broiler treatments. It resolves its controller from the application
 * container and builds its adapter over the fragment's current model data.
 */
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.UI;
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit {
    internal class ChickenBroilerTreatmentEditFragment : BaseTreatmentEditFragment<
        ChickenBroilerTreatment,
        ChickenBroilerTreatmentManager
    > {
        public static ChickenBroilerTreatmentEditFragment NewInstance(string id) {
            // The id travels in the arguments so a recreated fragment still has it.
            var fragment = new ChickenBroilerTreatmentEditFragment {
                Arguments = CreateArgument(id)
            };
            return fragment;
        }

        public override BaseTreatmentController<
            ChickenBroilerTreatment,
            ChickenBroilerTreatmentManager
            > GetController() {
            return AppState.Instance.Container.GetInstance<ChickenBroilerTreatmentController>();
        }

        public override BaseTreatmentEditAdapter<
            ChickenBroilerTreatment
            > GetAdapter() {
            // Reads Data.ModelData, so Data must already be set when this is called.
            return new ChickenBroilerTreatmentEditAdapter(Data.ModelData);
        }
    }
}
