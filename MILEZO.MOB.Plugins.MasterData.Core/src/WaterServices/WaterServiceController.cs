/*
 * Presents water service records as master data: a localized title, an Id and Name overview, and a
 * selection list. GetObjSelectionRefObjData reads the selected farm's water services through the
 * manager on a readable connection and converts each with ConstructOverviewData. The result is
 * returned after a leading "-" placeholder.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.WaterServices
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
    using MILEZO.MOB.Data.Masterdata.WaterServices;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.MasterData.Core.Resources;

    public class WaterServiceController : BaseMasterDataController<WaterService, WaterServiceManager>
    {
        public override string Title => MasterDataStrings.WaterService;
        
        public WaterServiceController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            WaterServiceManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings){}

        public override Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask("WaterServiceController.GetObjSelectionRefObjData", (ct) =>
            {
                using (var db = mDbService.CreateReadable())
                {
                    // ToList runs before the using block ends, so the records are fully read while
                    // the readable connection is open.
                    var list = mManager.GetDataQueryBySelectedFarm(db).ToList();

                    var data = new List<ObjectSelectionRefObjData>();
                    // The placeholder has an empty Id and the label "-". For example, two water
                    // services give three entries, and an empty farm returns the placeholder
                    // alone.
                    data.Add(new ObjectSelectionRefObjData(string.Empty, "-"));

                    foreach (var model in list)
                    {
                        var overviewData = ConstructOverviewData(model);
                        data.Add(new ObjectSelectionRefObjData(overviewData.Id, overviewData.Name));
                    }

                    return PackageTaskResult(data);
                }    
            });
        }
        
        /// <summary>
        /// The Id and Name returned here become the Id and label of each selection entry above.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(WaterService model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
