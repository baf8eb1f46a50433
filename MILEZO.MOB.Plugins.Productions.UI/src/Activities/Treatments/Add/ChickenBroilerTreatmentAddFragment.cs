/*
 * Supplies the chicken broiler treatment add fragment with what BaseTreatmentAddFragment needs: a
 * location argument, a controller and an adapter.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.ChickenBroiler;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add
{
    internal class ChickenBroilerTreatmentAddFragment : BaseTreatmentAddFragment<ChickenBroilerTreatment, ChickenBroilerTreatmentManager>
    {
        public static ChickenBroilerTreatmentAddFragment NewInstance(string locationId)
        {
            var frag = new ChickenBroilerTreatmentAddFragment();
            // Kept in Arguments so Android restores the location id when it recreates the
            // fragment.
            frag.Arguments = CreateArgument(locationId);
            return frag;
        }

        public override BaseTreatmentController<ChickenBroilerTreatment, ChickenBroilerTreatmentManager> GetController()
        {
            // Resolved from the shared application container, not constructed here.
            return AppState.Instance.Container.GetInstance<ChickenBroilerTreatmentController>();
        }

        public override BaseTreatmentAddAdapter<ChickenBroilerTreatment> GetAdapter()
        {
            // Wraps the fragment's current Data.ModelData, so Data must already be set.
            return new ChickenBroilerTreatmentAddAdapter(Data.ModelData);
        }
    }
}
