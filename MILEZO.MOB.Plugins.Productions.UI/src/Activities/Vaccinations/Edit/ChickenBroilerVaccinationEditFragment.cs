/*
 * Specializes the base vaccination edit fragment for broiler vaccinations, supplying a
 * container-resolved controller and an adapter over the current Data.
 */
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    internal class ChickenBroilerVaccinationEditFragment : BaseVaccinationEditFragment<ChickenBroilerVaccination, ChickenBroilerVaccinationManager>
    {
        /// <summary>
        /// The id goes into the arguments, which OnCreate reads on a fresh start.
        /// </summary>
        public static ChickenBroilerVaccinationEditFragment NewInstance(string id)
        {
            var fragment = new ChickenBroilerVaccinationEditFragment {Arguments = CreateArgument(id)};
            return fragment;
        }

        /// <summary>
        /// Resolved from the app's container on each call.
        /// </summary>
        public override BaseVaccinationController<ChickenBroilerVaccination, ChickenBroilerVaccinationManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerVaccinationController>();
        }

        /// <summary>
        /// Relies on OnCreate having set Data first.
        /// </summary>
        public override BaseVaccinationEditAdapter<ChickenBroilerVaccination> GetAdapter()
        {
            return new ChickenBroilerVaccinationEditAdapter(Data.ModelData);
        }
    }
}
