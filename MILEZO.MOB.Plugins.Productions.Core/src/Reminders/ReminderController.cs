using MILEZO.MOB.Core;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.Reminders
{
    /// <summary>
    /// Controller for showing reminders.
    /// </summary>
    public class ReminderController : CoreController
    {
        #region Properties

        #region Fields

        private IDatabaseService mDbService;

        /// <summary>
        /// Stored for use by the controller, though the loading path shown reads only the database
        /// service and the reminder manager.
        /// </summary>
        private Data.Settings.ApplicationSettings mAppSettings;

        private BatchReminderManager mBatchReminderManager;

        #endregion

        #region public

        /// <summary>
        /// Gets the title that shall be shown in the title bar.
        /// </summary>
        public string Title
        {
            get
            {
                // Read from the resources on each access, so the title follows the current
                // resource culture.
                return ProductionsStrings.Reminder_Title;
            }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReminderController" /> class.
        /// </summary>
        /// <param name="schedulerProvider">Provider for accessing task schedulers.</param>
        /// <param name="dbService">Access to database.</param>
        /// <param name="appSettings">Provider for application settings.</param>
        /// <param name="batchReminderManager">Provider for accessing reminders.</param>
        public ReminderController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            Data.Settings.ApplicationSettings appSettings,
            BatchReminderManager batchReminderManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {

            mDbService = dbService;
            mAppSettings = appSettings;
            mBatchReminderManager = batchReminderManager;

        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Gets all known planned activities filtered by specified batch day and location id.
        /// </summary>
        /// <param name="batchDay">Batch day for which the planned activities shall be loaded.</param>
        /// <param name="locationId">Id of location for which the planned input shall be loaded.</param>
        /// <returns>
        /// List of planned activities.
        /// </returns>
        public Task<MilezoEventArgs<List<BatchReminder>>> GetData(int batchDay, string locationId)
        {
            // Runs on the medium-priority scheduler passed to the base class, and DenyChildAttach
            // keeps tasks started inside the loader from attaching to this one.
            return PerformTask(
                "ReminderController.GetData",
                ct =>
                {
                    return GetDataTask(batchDay, locationId, ct);
                },
                null,
                TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Serializes reminder data so that it can be saved to instance state.
        /// </summary>
        /// <param name="data">Data to be saved to instance state.</param>
        /// <returns>Serialized data as string that can be saved to instance state.</returns>
        public string SaveInstanceState(List<BatchReminder> data)
        {
            // Pairs with RestoreInstanceState: whatever this string holds must deserialize back to
            // the same list type, so both sides have to change together.
            return data.Serialize();
        }

        /// <summary>
        /// Restores reminder data from instance state.
        /// </summary>
        /// <param name="value">Restore data as serialized string.</param>
        /// <returns>Restored data.</returns>
        public List<BatchReminder> RestoreInstanceState(string value)
        {
            // Expects a string produced by SaveInstanceState for a list of BatchReminder; any
            // other content depends on what Deserialize does with it.
            return value.Deserialize<List<BatchReminder>>();
        }

        #endregion

        #region Private

        #region Controller

        private Task<MilezoEventArgs<List<BatchReminder>>> GetDataTask(
            int batchDay,
            string locationId,
            CancellationToken cancellationToken)
        {

            // The readable unit of work is disposed when this block ends, so the reminders are
            // copied into a list with ToList before leaving it; returning the lazy sequence would
            // enumerate after the database scope is closed.
            using (DatabaseUnitOfWork db = mDbService.CreateReadable())
            {

                List<BatchReminder> reminders = mBatchReminderManager
                   .GetBatchRemindersByDayAndLocation(db, batchDay, locationId).ToList();

                // The work runs synchronously inside the scheduled task, so the result is wrapped
                // with Task.FromResult instead of starting another task; the cancellation token is
                // not consulted here.
                return Task.FromResult(new MilezoEventArgs<List<BatchReminder>>()
                {
                    Data = reminders
                });

            }

        }

        #endregion

        #endregion

        #endregion

    }

}
