/*
 * Sets up the cleaning substance master data screen on top of the shared base controller. It
 * supplies only the title and maps each substance to its id and name for the overview list.
 */
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;


namespace MILEZO.MOB.Plugins.MasterData.Core.CleaningSubstances
{
    public class CleaningSubstanceController : BaseMasterDataController<CleaningSubstance,
        CleaningSubstanceManager>
    {
        public override string Title => MasterDataStrings.CleaningSubstance;

        public CleaningSubstanceController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
                                           CleaningSubstanceManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings) { }

        /// <summary>
        /// Each overview row is built from the model's Id and Name only.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(CleaningSubstance model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
