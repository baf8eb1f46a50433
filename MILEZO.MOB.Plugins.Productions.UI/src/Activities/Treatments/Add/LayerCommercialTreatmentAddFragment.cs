/*
 * Provides the layer commercial treatment add adapter and fragment. The fragment is created with
 * its location id as arguments, resolves its controller from the application container, and builds
 * its adapter over its own model data for BaseTreatmentAddFragment.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions.LayerCommercial;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add
{
    /// <summary>
    /// No members of its own; it fixes the treatment model type for the base adapter.
    /// </summary>
    internal class LayerCommercialTreatmentAddAdapter : BaseTreatmentAddAdapter<LayerCommercialTreatment>
    {
        public LayerCommercialTreatmentAddAdapter(ModelData<LayerCommercialTreatment> datas) : base(datas)
        {
        }
    }

    internal class LayerCommercialTreatmentAddFragment : BaseTreatmentAddFragment<LayerCommercialTreatment, LayerCommercialTreatmentManager>
    {
        public static LayerCommercialTreatmentAddFragment NewInstance(string locationId)
        {
            var frag = new LayerCommercialTreatmentAddFragment();
            // Android preserves Arguments across fragment recreation, so the location id is not
            // lost.
            frag.Arguments = CreateArgument(locationId);
            return frag;
        }

        public override BaseTreatmentController<LayerCommercialTreatment, LayerCommercialTreatmentManager> GetController()
        {
            // Obtained from the application container instead of being constructed.
            return AppState.Instance.Container.GetInstance<LayerCommercialTreatmentController>();
        }

        public override BaseTreatmentAddAdapter<LayerCommercialTreatment> GetAdapter()
        {
            // Depends on Data being set, since its ModelData is handed straight to the adapter.
            return new LayerCommercialTreatmentAddAdapter(Data.ModelData);
        }
    }
}
