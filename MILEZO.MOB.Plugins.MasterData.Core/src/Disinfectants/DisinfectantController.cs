/*
 * Supplies the master-data screen for disinfectants by plugging the disinfectant manager into the
 * shared base controller. It adds only the screen title and the way one disinfectant becomes an
 * overview row.
 */
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MILEZO.Shared.Plugins.Main;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.Disinfectants
{
    public class DisinfectantController : BaseMasterDataController<Disinfectant, DisinfectantManager>
    {
        public override string Title
        {
            get
            {
                return MasterDataStrings.Disinfectant;
            }
        }

        public DisinfectantController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider, DisinfectantManager manager, ApplicationSettings appSettings) : base(dbService, schedulerProvider, manager, appSettings)
        {
        }

        /// <summary>
        /// Each overview row carries just the disinfectant's Id and Name, nothing else from the
        /// model.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(Disinfectant model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
