/*
 * Binds the oil master data to the shared base controller with a localized title and an Id and
 * Name mapping. It keeps the base selection behaviour as it is.
 */
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.Oils
{
    public class OilController : BaseMasterDataController<Oil, OilManager>
    {
        public override string Title => MasterDataStrings.Oil;

        #region CTOR
        public OilController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            OilManager manager, ApplicationSettings appSettings) : base(dbService, schedulerProvider, manager, appSettings)
        {
        }
        #endregion

        /// <summary>
        /// Builds the overview data for one oil from just its Id and Name.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(Oil model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
