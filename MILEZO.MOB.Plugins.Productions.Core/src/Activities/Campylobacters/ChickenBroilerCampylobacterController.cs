/*
 * Binds the shared campylobacter controller to the chicken broiler and turkey broiler sample types
 * and their managers. Both classes only forward their dependencies to the base constructor and
 * inherit all behaviour unchanged, including the title and the broiler write permission check.
 */
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters
{
    /// <summary>
    /// Chicken broiler variant; it adds no overrides.
    /// </summary>
    public class ChickenBroilerCampylobacterController : BaseCampylobacterController<ChickenBroilerCampylobacter, ChickenBroilerCampylobacterManager>
    {
        public ChickenBroilerCampylobacterController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            ChickenBroilerCampylobacterManager campylobacterManager, VeterinarianManager veterinarianManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, campylobacterManager, veterinarianManager, productionHelper)
        {
            
        }
    }

    /// <summary>
    /// Turkey broiler variant, written with fully qualified type names because this file imports
    /// only the chicken broiler campylobacter namespace.
    /// </summary>
    public class TurkeyBroilerCampylobacterController : BaseCampylobacterController<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters.TurkeyBroilerCampylobacter, MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters.TurkeyBroilerCampylobacterManager>
    {
        public TurkeyBroilerCampylobacterController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters.TurkeyBroilerCampylobacterManager campylobacterManager, VeterinarianManager veterinarianManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, campylobacterManager, veterinarianManager, productionHelper)
        {
           
        }
    }
}
