/*
 * Vaccine master data controller with a localized title and an Id and Name overview mapping for
 * each Vaccine. All other behaviour is inherited from BaseMasterDataController as is.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.Vaccines
{
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Data.Masterdata.Vaccines;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.MasterData.Core.Resources;

    public class VaccineController : BaseMasterDataController<Vaccine, VaccineManager>
    {
        public override string Title => MasterDataStrings.Vaccine;
        
        public VaccineController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            VaccineManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings){}
        
        protected override MasterDataOverviewData ConstructOverviewData(Vaccine model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
