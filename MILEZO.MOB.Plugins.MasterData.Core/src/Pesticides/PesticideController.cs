/*
 * Pesticide master data controller that adds only a localized title and maps each Pesticide to
 * overview data by its Id and Name. Everything else is inherited from BaseMasterDataController
 * unchanged.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.Pesticides
{
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Data.Masterdata.Pesticides;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.MasterData.Core.Resources;

    public class PesticideController : BaseMasterDataController<Pesticide, PesticideManager>
    {
        public override string Title => MasterDataStrings.Pesticide;
        
        public PesticideController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            PesticideManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings){}
        
        protected override MasterDataOverviewData ConstructOverviewData(Pesticide model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
