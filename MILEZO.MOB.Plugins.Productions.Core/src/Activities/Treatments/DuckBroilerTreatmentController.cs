/*
 * Binds the shared treatment controller to duck broiler treatments and their manager, adding no
 * behavior of its own.
 */
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments
{
    public class DuckBroilerTreatmentController : BaseTreatmentController<DuckBroilerTreatment, DuckBroilerTreatmentManager>
    {
        /// <summary>
        /// Passes every dependency unchanged to the base constructor, which keeps them for
        /// GetAddData, GetEditData and HandleOnPropertyChanged.
        /// </summary>
        public DuckBroilerTreatmentController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService
            , DuckBroilerTreatmentManager treatmentManager, MedicamentManager medicamentManager, OrganizationUserMeManager organizationUserMeManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, treatmentManager, medicamentManager, organizationUserMeManager, productionHelper)
        {

        }
    }
}
