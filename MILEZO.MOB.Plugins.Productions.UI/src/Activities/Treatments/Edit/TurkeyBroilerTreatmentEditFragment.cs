/*
 * Edit fragment for turkey broiler treatments. It resolves its controller from the application
 * container and wraps the current model data in its adapter.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.UI;
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit {
    internal class TurkeyBroilerTreatmentEditFragment : BaseTreatmentEditFragment<
        TurkeyBroilerTreatment,
        TurkeyBroilerTreatmentManager
    > {
        public static TurkeyBroilerTreatmentEditFragment NewInstance(string id) {
            // Arguments carry the id so a recreated fragment still has it.
            var fragment = new TurkeyBroilerTreatmentEditFragment {
                Arguments = CreateArgument(id)
            };
            return fragment;
        }

        public override BaseTreatmentController<
            TurkeyBroilerTreatment,
            TurkeyBroilerTreatmentManager
            > GetController() {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerTreatmentController>();
        }

        public override BaseTreatmentEditAdapter<
            TurkeyBroilerTreatment
            > GetAdapter() {
            // Reads Data.ModelData, so Data must already be set when this is called.
            return new TurkeyBroilerTreatmentEditAdapter(Data.ModelData);
        }
    }
}
