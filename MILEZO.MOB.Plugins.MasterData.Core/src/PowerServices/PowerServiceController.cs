/*
 * Presents power service records as master data: a localized title, an Id and Name overview, and a
 * selection list for referencing a record. The list is built from the selected farm's records,
 * read through the manager on a readable connection. Each record is mapped through
 * ConstructOverviewData, and a blank "-" choice is added at the front.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.PowerServices
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
    using MILEZO.MOB.Data.Masterdata.PowerServices;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.MasterData.Core.Resources;

    public class PowerServiceController : BaseMasterDataController<PowerService, PowerServiceManager>
    {
        public override string Title => MasterDataStrings.PowerService;
        
        public PowerServiceController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            PowerServiceManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings){}

        public override Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            // The string passed to PerformTask labels this task by controller and method name, so
            // it should change if the method is renamed.
            return PerformTask("PowerServiceController.GetObjSelectionRefObjData", (ct) =>
            {
                using (var db = mDbService.CreateReadable())
                {
                    // The query is materialized while the connection from CreateReadable is still
                    // open, because the using block disposes it right after the result is
                    // packaged.
                    var list = mManager.GetDataQueryBySelectedFarm(db).ToList();

                    var data = new List<ObjectSelectionRefObjData>();
                    // The blank entry comes first so that "no power service" can be chosen. For
                    // example, three stored records give four entries, and an empty farm gives
                    // one.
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
        /// The Id and Name from this mapping are copied directly into each selection entry.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(PowerService model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
