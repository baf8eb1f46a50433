/*
 * Serves the gas-service master data with a localized title and an asynchronous selection list.
 * The records come from the manager's farm-filtered query, read inside a readable unit of work.
 * Each record is mapped through ConstructOverviewData to an Id and Name pair, and the list is
 * packed as the task result behind a leading placeholder entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Masterdata.GasServices;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.GasServices
{
    public class GasServiceController : BaseMasterDataController<GasService, GasServiceManager>
    {
        public override string Title => MasterDataStrings.GasService;

        #region CTOR
        public GasServiceController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
            GasServiceManager manager, ApplicationSettings appSettings) : base(dbService, schedulerProvider, manager, appSettings)
        {
        }
        #endregion
        public override Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            // The string names the operation for PerformTask. The cancellation source is passed as
            // null, and DenyChildAttach stops tasks started inside the lambda from attaching to
            // this one as children.
            return PerformTask<MilezoEventArgs<List<ObjectSelectionRefObjData>>>(@"GasServiceController.GetObjSelectionRefObjData", ct =>
            {
                using (var uow = mDbService.CreateReadable())
                {
                    // ToList runs the query while the readable unit of work is still open, before
                    // the using block disposes it.
                    var gasServices = mManager.GetDataQueryBySelectedFarm(uow).ToList();
                    // The list always starts with an entry that has an empty Id and the label "-".
                    // With two gas services the result holds three entries, and with none it still
                    // holds one.
                    var objSelectionData = new List<ObjectSelectionRefObjData> { new ObjectSelectionRefObjData(string.Empty, "-") };
                    foreach (var gasService in gasServices)
                    {
                        // Mapping goes through the overridable ConstructOverviewData, so each
                        // entry's Id and Name match the overview data for the same record.
                        var gasServiceOverviewData = ConstructOverviewData(gasService);
                        objSelectionData.Add(new ObjectSelectionRefObjData(gasServiceOverviewData.Id,
                            gasServiceOverviewData.Name));
                    }

                    return PackageTaskResult(objSelectionData);
                }
            }, cts: default(CancellationTokenSource), creationOptions: TaskCreationOptions.DenyChildAttach);
        }
        protected override MasterDataOverviewData ConstructOverviewData(GasService model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
