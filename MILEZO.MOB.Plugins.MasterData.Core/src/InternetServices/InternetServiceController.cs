/*
 * Serves the internet-service master data with its localized title and a selection list built on a
 * task through PerformTask. The manager's farm-filtered query is read and materialized inside a
 * readable unit of work. Each record then becomes an Id and Name pair via ConstructOverviewData,
 * after a fixed empty-choice entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Masterdata.InternetServices;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.InternetServices
{
    public class InternetServiceController : BaseMasterDataController<InternetService, InternetServiceManager>
    {
        public override string Title => MasterDataStrings.InternetService;

        #region CTOR
        public InternetServiceController(IDatabaseService dbService, ITaskSchedulerProvider
            schedulerProvider, InternetServiceManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings)
        {
        }
        #endregion

        public override Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            // The literal labels this operation for PerformTask. A null cancellation source is
            // passed, and DenyChildAttach keeps any task created in the body detached from this
            // one.
            return PerformTask<MilezoEventArgs<List<ObjectSelectionRefObjData>>>(@"InternetServiceController.GetObjSelectionRefObjData", ct =>
            {
                using (var uow = mDbService.CreateReadable())
                {
                    // The query is materialized here so it runs before the unit of work is
                    // disposed at the end of the using block.
                    var internetServices = mManager.GetDataQueryBySelectedFarm(uow).ToList();
                    // The first entry, with an empty Id and the text "-", is added before any
                    // record. An empty query therefore yields a one-entry list, and three services
                    // yield four entries.
                    var objSelectionData = new List<ObjectSelectionRefObjData> {new ObjectSelectionRefObjData(string.Empty, "-")};
                    foreach (var internetService in internetServices)
                    {
                        var internetServiceOverviewData = ConstructOverviewData(internetService);
                        objSelectionData.Add(new ObjectSelectionRefObjData(internetServiceOverviewData.Id,
                            internetServiceOverviewData.Name));
                    }

                    return PackageTaskResult(objSelectionData);
                }
            }, cts: default(CancellationTokenSource), creationOptions: TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Copies only Id and Name from the model; GetObjSelectionRefObjData reuses this mapping
        /// for every entry.
        /// </summary>
        protected override MasterDataOverviewData ConstructOverviewData(InternetService model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
