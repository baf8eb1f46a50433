/*
 * Pairs a duck broiler treatment adapter with the fragment that shows it, giving
 * BaseTreatmentAddFragment the location argument, the controller and the adapter it asks for.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions.DuckBroiler;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add
{
    /// <summary>
    /// Only binds BaseTreatmentAddAdapter to the duck broiler treatment model.
    /// </summary>
    internal class DuckBroilerTreatmentAddAdapter : BaseTreatmentAddAdapter<DuckBroilerTreatment>
    {
        public DuckBroilerTreatmentAddAdapter(ModelData<DuckBroilerTreatment> datas) : base(datas)
        {
        }
    }

    internal class DuckBroilerTreatmentAddFragment : BaseTreatmentAddFragment<DuckBroilerTreatment, DuckBroilerTreatmentManager>
    {
        public static DuckBroilerTreatmentAddFragment NewInstance(string locationId)
        {
            var frag = new DuckBroilerTreatmentAddFragment();
            // Stored as fragment arguments, which Android keeps when it recreates the fragment.
            frag.Arguments = CreateArgument(locationId);
            return frag;
        }

        public override BaseTreatmentController<DuckBroilerTreatment, DuckBroilerTreatmentManager> GetController()
        {
            // Taken from the application container rather than created here.
            return AppState.Instance.Container.GetInstance<DuckBroilerTreatmentController>();
        }

        public override BaseTreatmentAddAdapter<DuckBroilerTreatment> GetAdapter()
        {
            // Data must hold its ModelData before this is called, because the adapter wraps it
            // directly.
            return new DuckBroilerTreatmentAddAdapter(Data.ModelData);
        }
    }
}
