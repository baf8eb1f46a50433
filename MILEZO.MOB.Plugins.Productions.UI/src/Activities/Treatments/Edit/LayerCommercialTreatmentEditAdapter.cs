/*
 * Binds the base treatment edit adapter to layer commercial treatments without adding behavior,
 * passing the model data straight to the base constructor.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit
{
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;

    internal class LayerCommercialTreatmentEditAdapter : BaseTreatmentEditAdapter<LayerCommercialTreatment>
    {
        public LayerCommercialTreatmentEditAdapter(ModelData<LayerCommercialTreatment> datas): base(datas)
        {
        }
    }
}
