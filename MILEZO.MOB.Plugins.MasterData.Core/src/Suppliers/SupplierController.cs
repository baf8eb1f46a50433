/*
 * Presents general supplier records as master data: a localized title, an Id and Name overview,
 * and a selection list for pickers. The selection method loads the selected farm's suppliers
 * through the manager on a readable connection and maps each one through ConstructOverviewData. A
 * leading empty choice is added before the suppliers.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.Suppliers
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
    using MILEZO.MOB.Data.Masterdata.Suppliers;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.MasterData.Core.Resources;

    public class SupplierController : BaseMasterDataController<Supplier, SupplierManager>
    {
        public override string Title => MasterDataStrings.Supplier;
        
        public SupplierController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            SupplierManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings){}

        public override Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask("SupplierController.GetObjSelectionRefObjData", (ct) =>
            {
                using (var db = mDbService.CreateReadable())
                {
                    // The results are read into a list while the connection is still open. The
                    // using block disposes the connection once PackageTaskResult returns.
                    var list = mManager.GetDataQueryBySelectedFarm(db).ToList();

                    var data = new List<ObjectSelectionRefObjData>();
                    // An empty Id with "-" as its label marks the no-supplier choice. For example,
                    // five suppliers give six entries, and none gives just this one.
                    data.Add(new ObjectSelectionRefObjData(string.Empty, "-"));

                    foreach (var model in list)
                    {
                        // Every entry takes its Id and Name from the overview mapping, so a change
                        // to ConstructOverviewData changes the selection labels too.
                        var overviewData = ConstructOverviewData(model);
                        data.Add(new ObjectSelectionRefObjData(overviewData.Id, overviewData.Name));
                    }

                    return PackageTaskResult(data);
                }
                    
            });
        }
        
        protected override MasterDataOverviewData ConstructOverviewData(Supplier model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
