/*
 * Builds the change-log overview list. GetData schedules CreateResult through the base
 * controller's PerformTask on the medium-priority scheduler. CreateResult reads every
 * MasterChangeInfo row through a readable database unit of work and turns each row into a
 * ChangeLogRecordData: the enum fields are cast from stored integers, module type and name come
 * from ResourceHelper, and the display time comes from a LastUpdateTickProperty built with the
 * injected FarmTimeZoneHelper. The rows come back newest first inside a MilezoEventArgs.
 */
using MILEZO.MOB.Core.Helper;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Property;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Controllers.Overview
{
    public class ChangeLogOverviewController : MILEZO.MOB.Core.CoreController
    {
        #region Properties

        public string Title { get { return MainStrings.ChangeLogOverview_Title; } }

        private IDatabaseService mDbService;
        private FarmTimeZoneHelper mFarmTimeZoneHelper;

        #endregion Properties

        #region Constructor

        public ChangeLogOverviewController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
        }

        #endregion Constructor

        #region Methods

        public Task<MilezoEventArgs<System.Collections.Generic.List<ChangeLogRecordData>>> GetData()
        {
            // CreateResult runs synchronously inside the scheduled task, so Task.FromResult only
            // wraps a value that is already finished.
            return PerformTask(
                taskName: "ChangeLogOverviewController.GetData",
                func: ct =>
                {
                    return Task.FromResult(CreateResult());
                });
        }

        private MilezoEventArgs<System.Collections.Generic.List<ChangeLogRecordData>> CreateResult()
        {
            var eventArgs = new MilezoEventArgs<System.Collections.Generic.List<ChangeLogRecordData>>();
            // Data starts as an empty list, so a table with no rows yields an empty list rather
            // than null.
            eventArgs.Data = new System.Collections.Generic.List<ChangeLogRecordData>();

            using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
            {
                string query = MasterChangeInfo.GetQueryForAll();
                // Sorting happens in memory after the query; with CreatedTicks of 200 and 100, the
                // row with 200 comes first.
                var changesList = uow.Db.Connection.Query<MasterChangeInfo>(query).OrderByDescending(p => p.CreatedTicks).ToList();

                foreach (var item in changesList)
                {
                    var resultItem = new ChangeLogRecordData();
                    
                    resultItem.Id = item.Id;
                    // These are plain casts, so a stored number with no matching enum member
                    // passes through unchanged.
                    resultItem.Action = (ChangesSubType)item.SubType;
                    resultItem.Status = (ChangesStatus)item.Status;
                    resultItem.ModuleType = ResourceHelper.GetModuleType(item.ResourceType);
                    resultItem.ResourceName = ResourceHelper.GetName(item.ResourceType);
                    resultItem.LastUpdateTime = item.LastUpdateTicks;

                    var columnProperty = new LastUpdateTickProperty(mFarmTimeZoneHelper);
                    // Obj is bound before Initialize and GetDisplay because the property's ticks
                    // getter reads Obj.LastUpdateTime.
                    columnProperty.Obj = resultItem;                    
                    columnProperty.Initialize();
                    resultItem.LastUpdateTimeInString = columnProperty.GetDisplay();

                    eventArgs.Data.Add(resultItem);
                }
            }

            return eventArgs;
        }

        #endregion
    }
}
