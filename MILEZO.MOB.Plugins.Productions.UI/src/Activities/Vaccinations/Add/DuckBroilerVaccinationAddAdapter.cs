/*
 * Duck broiler adapter for the vaccination add screen; it adds no behaviour and passes its model
 * data straight to the generic base adapter.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add
{
    internal class DuckBroilerVaccinationAddAdapter : BaseVaccinationAddAdapter<DuckBroilerVaccination>
    {
        public DuckBroilerVaccinationAddAdapter(ModelData<DuckBroilerVaccination> datas) : base(datas)
        {

        }
    }
}
