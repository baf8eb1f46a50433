/*
 * Presents oil supplier records as master data: a localized title, an Id and Name overview
 * mapping, and a list of selectable references. GetObjSelectionRefObjData reads the records the
 * manager returns for the selected farm, maps each through ConstructOverviewData, and puts an
 * empty choice first.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.OilSuppliers
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
    using MILEZO.MOB.Data.Masterdata.OilSuppliers;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.MasterData.Core.Resources;

    public class OilSupplierController : BaseMasterDataController<OilSupplier, OilSupplierManager>
    {
        public override string Title => MasterDataStrings.OilSupplier;
        
        public OilSupplierController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            OilSupplierManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings){}

        public override Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask("OilSupplierController.GetObjSelectionRefObjData", (ct) =>
            {
                using (var db = mDbService.CreateReadable())
                {
                    // ToList runs inside the using block, so the query executes before the
                    // readable connection is disposed. A deferred query would otherwise be
                    // enumerated against a closed connection.
                    var list = mManager.GetDataQueryBySelectedFarm(db).ToList();

                    var data = new List<ObjectSelectionRefObjData>();
                    // The leading entry has an empty Id and "-" as its label. For example, two oil
                    // suppliers give three entries, and a farm with none gives only this one.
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
        /// Supplies both the Id and the Name used in each selection entry above.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(OilSupplier model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
