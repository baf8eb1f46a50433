/*
 * Binds the shared vaccination controller to turkey broiler vaccinations and their manager, adding
 * no behavior of its own.
 */
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations
{
    public class TurkeyBroilerVaccinationController : BaseVaccinationController<TurkeyBroilerVaccination, TurkeyBroilerVaccinationManager>
    {
        /// <summary>
        /// Hands every dependency unchanged to the base constructor, which keeps them for
        /// GetAddData, GetEditData and HandleOnPropertyChanged.
        /// </summary>
        public TurkeyBroilerVaccinationController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService
            , TurkeyBroilerVaccinationManager vaccinationManager, VaccineManager vaccineManager, OrganizationUserMeManager organizationUserMeManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, vaccinationManager, vaccineManager, organizationUserMeManager, productionHelper)
        {

        }
    }
}
