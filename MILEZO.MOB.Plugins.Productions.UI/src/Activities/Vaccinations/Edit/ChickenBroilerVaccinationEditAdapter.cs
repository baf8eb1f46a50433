/*
 * Binds the shared vaccination edit adapter to the broiler vaccination type, passing the model
 * data straight to the base constructor.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    internal class ChickenBroilerVaccinationEditAdapter : BaseVaccinationEditAdapter<ChickenBroilerVaccination>
    {
        public ChickenBroilerVaccinationEditAdapter(ModelData<ChickenBroilerVaccination> datas) : base(datas)
        {
        }
    }
}
