/*
 * Sets up the animal catcher master data screen using the shared base controller. It provides only
 * the title and the id/name mapping used for overview rows.
 */
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.Controllers
{
    public class AnimalCatcherController : BaseMasterDataController<AnimalCatcher,
        AnimalCatcherManager>
    {
        public override string Title => MasterDataStrings.AnimalCatcher;

        public AnimalCatcherController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
                                  AnimalCatcherManager manager, ApplicationSettings appSettings) : base(dbService, schedulerProvider, manager, appSettings)
        {
        }

        /// <summary>
        /// The overview row for each catcher takes the model's Id and Name.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(AnimalCatcher model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
