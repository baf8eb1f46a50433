/*
 * Supplies timezones to a generic object-selection interface as id and display-name pairs, built
 * on the medium-priority scheduler. Create, update and delete are reported as unavailable, and
 * pending work is cancelled through the interface's CancelAllRequests.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Timezones;
using MILEZO.MOB.Data.Timezones.Property;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Selection
{
    public class TimezoneSelectionController : CoreController, IObjectSelectionController
    {
        private readonly TimezoneManager mTimezoneManager;

        /// <summary>
        /// All three capability flags are constant false, so timezones here can only be picked.
        /// </summary>
        public bool CanCreate
        {
            get { return false; }
        }

        public bool CanUpdate
        {
            get { return false; }
        }

        public bool CanDelete
        {
            get { return false; }
        }

        public TimezoneSelectionController(ITaskSchedulerProvider schedulerProvider, TimezoneManager timezoneManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mTimezoneManager = timezoneManager;
        }

        public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask("TimezoneSelectionController.GetObjSelectionRefObjData", taskCts =>
            {
                var selectionInfo = new List<ObjectSelectionRefObjData>();
                // One display property object is reused for every timezone: Obj is reassigned and
                // Initialize is called again before Value is read.
                var nameProperty = new LongDisplayProperty();

                foreach (var obj in mTimezoneManager.GetAllData())
                {
                    nameProperty.Obj = obj;
                    nameProperty.Initialize();

                    selectionInfo.Add(new ObjectSelectionRefObjData(obj.Id, nameProperty.Value));
                }
                
                // With no timezones, the loop is skipped and an empty list is packaged.
                return PackageTaskResult(selectionInfo);
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// The explicit interface method forwards to the base class's cancellation.
        /// </summary>
        void IObjectSelectionController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
