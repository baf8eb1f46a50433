/*
 * Specializes the base vaccination edit fragment for layer commercial vaccinations, supplying a
 * container-resolved controller and an adapter over the current Data.
 */
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    internal class LayerCommercialVaccinationEditFragment : BaseVaccinationEditFragment<LayerCommercialVaccination, LayerCommercialVaccinationManager>
    {
        /// <summary>
        /// The id goes into the arguments, which OnCreate reads on a fresh start.
        /// </summary>
        public static LayerCommercialVaccinationEditFragment NewInstance(string id)
        {
            var fragment = new LayerCommercialVaccinationEditFragment {Arguments = CreateArgument(id)};
            return fragment;
        }

        /// <summary>
        /// Resolved from the app's container on each call.
        /// </summary>
        public override BaseVaccinationController<LayerCommercialVaccination, LayerCommercialVaccinationManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialVaccinationController>();
        }

        /// <summary>
        /// Relies on OnCreate having set Data first.
        /// </summary>
        public override BaseVaccinationEditAdapter<LayerCommercialVaccination> GetAdapter()
        {
            return new LayerCommercialVaccinationEditAdapter(Data.ModelData);
        }
    }
}
