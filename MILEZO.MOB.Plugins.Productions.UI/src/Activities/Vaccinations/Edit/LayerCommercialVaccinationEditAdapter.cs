/*
 * Binds the shared vaccination edit adapter to the layer commercial vaccination type, passing the
 * model data straight to the base constructor.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    internal class LayerCommercialVaccinationEditAdapter : BaseVaccinationEditAdapter<LayerCommercialVaccination>
    {
        public LayerCommercialVaccinationEditAdapter(ModelData<LayerCommercialVaccination> datas) : base(datas)
        {
        }
    }
}
