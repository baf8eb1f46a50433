/*
 * Declares the turkey broiler treatment add adapter and fragment. BaseTreatmentAddFragment gets
 * its location from the arguments set in NewInstance, its controller from the application
 * container, and its adapter from GetAdapter, which wraps the fragment's model data.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions.TurkeyBroiler;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add
{
    /// <summary>
    /// Carries no logic; it only sets the base adapter's model type to the turkey broiler
    /// treatment.
    /// </summary>
    internal class TurkeyBroilerTreatmentAddAdapter : BaseTreatmentAddAdapter<TurkeyBroilerTreatment>
    {
        public TurkeyBroilerTreatmentAddAdapter(ModelData<TurkeyBroilerTreatment> datas) : base(datas)
        {
        }
    }

    internal class TurkeyBroilerTreatmentAddFragment : BaseTreatmentAddFragment<TurkeyBroilerTreatment, TurkeyBroilerTreatmentManager>
    {
        public static TurkeyBroilerTreatmentAddFragment NewInstance(string locationId)
        {
            var frag = new TurkeyBroilerTreatmentAddFragment();
            // Arguments survive fragment recreation by Android, keeping the location id available.
            frag.Arguments = CreateArgument(locationId);
            return frag;
        }

        public override BaseTreatmentController<TurkeyBroilerTreatment, TurkeyBroilerTreatmentManager> GetController()
        {
            // The container provides the controller.
            return AppState.Instance.Container.GetInstance<TurkeyBroilerTreatmentController>();
        }

        public override BaseTreatmentAddAdapter<TurkeyBroilerTreatment> GetAdapter()
        {
            // Needs Data to be set beforehand, because its ModelData goes into the new adapter.
            return new TurkeyBroilerTreatmentAddAdapter(Data.ModelData);
        }
    }
}
