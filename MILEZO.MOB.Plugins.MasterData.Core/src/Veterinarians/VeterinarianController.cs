/*
 * Veterinarian master data controller that supplies a localized title and turns each Veterinarian
 * into overview data by Id and Name. It relies on BaseMasterDataController for everything else.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.Veterinarians
{
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
    using MILEZO.MOB.Data.Masterdata.Veterinarians;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.MasterData.Core.Resources;

    public class VeterinarianController : BaseMasterDataController<Veterinarian, VeterinarianManager>
    {
        public override string Title => MasterDataStrings.Veterinarian;
        
        public VeterinarianController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            VeterinarianManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings){}
        
        /// <summary>
        /// Only the Id and Name are carried over into the overview data. No other veterinarian
        /// field reaches it.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(Veterinarian model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
