/*
 * Binds the medicament master data to the shared base controller with a localized title and an Id
 * and Name mapping. Unlike the gas and internet controllers, it adds no selection-list override.
 */
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.Medicaments
{
    public class MedicamentController : BaseMasterDataController<Medicament, MedicamentManager>
    {
        public override string Title => MasterDataStrings.Medicament;

        #region CTOR
        public MedicamentController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            MedicamentManager manager, ApplicationSettings appSettings) : base(dbService, schedulerProvider, manager, appSettings)
        {
        }
        #endregion

        /// <summary>
        /// Supplies the overview data for one medicament, copying only its Id and Name and leaving
        /// every other field out.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(Medicament model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
