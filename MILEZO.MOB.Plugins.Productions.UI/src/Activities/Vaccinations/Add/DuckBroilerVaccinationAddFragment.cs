/*
 * Duck broiler version of the generic vaccination add fragment. A static factory stores the
 * location id as the fragment's arguments. Two overrides supply the duck controller, taken from
 * the app-wide container, and a duck adapter built over the fragment's model data.
 */
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add
{
    internal class DuckBroilerVaccinationAddFragment : BaseVaccinationAddFragment<DuckBroilerVaccination, DuckBroilerVaccinationManager>
    {
        public static DuckBroilerVaccinationAddFragment NewInstance(string locationId)
        {
            var frag = new DuckBroilerVaccinationAddFragment();
            // The arguments are set before the fragment is returned, so callers get an instance
            // that already carries the location id.
            frag.Arguments = CreateArgument(locationId);
            return frag;
        }

        public override BaseVaccinationController<DuckBroilerVaccination, DuckBroilerVaccinationManager> GetController()
        {
            // The controller is looked up on each call, not kept in a field.
            return MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<DuckBroilerVaccinationController>();
        }

        public override BaseVaccinationAddAdapter<DuckBroilerVaccination> GetAdapter()
        {
            // A new adapter is created on every call, wrapping Data.ModelData.
            return new DuckBroilerVaccinationAddAdapter(Data.ModelData);
        }
    }
}
