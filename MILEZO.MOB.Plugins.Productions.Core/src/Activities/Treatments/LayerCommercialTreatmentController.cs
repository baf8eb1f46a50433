/*
 * Binds the shared treatment controller to commercial layer treatments and their manager, adding
 * no behavior of its own.
 */
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments
{
    public class LayerCommercialTreatmentController : BaseTreatmentController<LayerCommercialTreatment, LayerCommercialTreatmentManager>
    {
        /// <summary>
        /// Passes every dependency unchanged to the base constructor, which keeps them for
        /// GetAddData, GetEditData and HandleOnPropertyChanged.
        /// </summary>
        public LayerCommercialTreatmentController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService
            , LayerCommercialTreatmentManager treatmentManager, MedicamentManager medicamentManager, OrganizationUserMeManager organizationUserMeManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, treatmentManager, medicamentManager, organizationUserMeManager, productionHelper)
        {

        }
    }
}
