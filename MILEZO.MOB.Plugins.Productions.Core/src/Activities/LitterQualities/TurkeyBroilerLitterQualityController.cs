/*
 * Turkey-broiler litter-quality controller. It binds the base to the turkey-broiler model and
 * manager and passes every dependency straight through, so loading, date bounds, permissions and
 * state handling all come from BaseLitterQualityController.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities
{

    public class TurkeyBroilerLitterQualityController : BaseLitterQualityController<TurkeyBroilerLitterQuality, TurkeyBroilerLitterQualityManager>
    {
        public TurkeyBroilerLitterQualityController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TurkeyBroilerLitterQualityManager litterQualityManager,
            ProductionsHelper productionHelper) : base(schedulerProvider, dbService, litterQualityManager, productionHelper)
        {
        }
    }
}
