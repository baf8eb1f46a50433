/*
 * Presents service provider records as master data: a localized title, an Id and Name overview,
 * and a selection list. GetObjSelectionRefObjData asks the manager for the selected farm's
 * providers on a readable connection and converts each with ConstructOverviewData. It returns them
 * after an empty "-" entry.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.ServiceProviders
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
    using MILEZO.MOB.Data.Masterdata.ServiceProviders;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.MasterData.Core.Resources;

    public class ServiceProviderController : BaseMasterDataController<ServiceProvider, ServiceProviderManager>
    {
        public override string Title => MasterDataStrings.ServiceProvider;
        
        public ServiceProviderController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            ServiceProviderManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings){}

        public override Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            // The task name passed to PerformTask is
            // "ServiceProviderController.GetObjSelectionRefObjData", which identifies this
            // operation. The cancellation token is passed to the lambda as ct.
            return PerformTask("ServiceProviderController.GetObjSelectionRefObjData", (ct) =>
            {
                using (var db = mDbService.CreateReadable())
                {
                    // ToList forces the query to run before the using block disposes the readable
                    // connection. Enumerating the query after disposal would leave it without an
                    // open connection.
                    var list = mManager.GetDataQueryBySelectedFarm(db).ToList();

                    var data = new List<ObjectSelectionRefObjData>();
                    // Position zero always holds the empty Id with the "-" label. One stored
                    // provider gives two entries, with the provider at index one.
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
        /// Maps a provider to overview data using only its Id and Name, which the selection list
        /// then reuses.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(ServiceProvider model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
