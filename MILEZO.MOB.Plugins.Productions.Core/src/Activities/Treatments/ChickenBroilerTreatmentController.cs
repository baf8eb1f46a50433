/*
 * Binds the shared treatment controller to chicken broiler treatments and their manager, adding no
 * behavior of its own.
 */
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments
{
    public class ChickenBroilerTreatmentController : BaseTreatmentController<ChickenBroilerTreatment, ChickenBroilerTreatmentManager>
    {
        /// <summary>
        /// Passes every dependency unchanged to the base constructor, which keeps them for
        /// GetAddData, GetEditData and HandleOnPropertyChanged.
        /// </summary>
        public ChickenBroilerTreatmentController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService
            , ChickenBroilerTreatmentManager treatmentManager, MedicamentManager medicamentManager, OrganizationUserMeManager organizationUserMeManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, treatmentManager, medicamentManager, organizationUserMeManager, productionHelper)
        {

        }
    }
}
