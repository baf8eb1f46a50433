/*
 * Backs the welcome screen. It toggles a version display on logo clicks, starts demo mode, fetches
 * the server's client version entry for this device's OS, and relays connection-state changes.
 * TryDemo first saves the demo flag in application settings within a committed unit of work, then
 * asks the connection manager to connect in demo mode. Initialize and Uninitialize attach and
 * detach the connection-state forwarding and should be called in pairs.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Versions.ClientVersions;
using MILEZO.MOB.Plugins.Main.Core.Launcher;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Welcome
{
    public class WelcomeController : CoreController
    {
        #region Variables / Properties

        /// <summary>
        /// Receives the new visibility after every logo click.
        /// </summary>
        public event Action<bool> VersionVisibleChanged;

        public event EventHandler<StateChangedEventArgs> ConnectionStateChanged;

        private readonly IDatabaseService mDbService;
        private readonly ConnectionManager mConnectionManager;
        private readonly ApplicationSettings mAppSettings;
        private readonly ClientVersionApiManager mClientApiManager;
        private readonly IDeviceManager mDeviceManager;
        /// <summary>
        /// Starts false, so the first click makes the version visible.
        /// </summary>
        private bool mIsLogoClicked = false;

        #endregion

        public WelcomeController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, ConnectionManager connectionManager,
            ApplicationSettings appSettings, ClientVersionApiManager clientApiManager,
            IDeviceManager deviceManager) 
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mConnectionManager = connectionManager;
            mAppSettings = appSettings;
            mClientApiManager = clientApiManager;
            mDeviceManager = deviceManager;
        }

        public void Initialize()
        {
            mConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
        }

        public void Uninitialize()
        {
            mConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
        }

        #region Public Methods

        public void LogoClick()
        {
            // Each click flips the flag. The first click reports true, the second false, the third
            // true again.
            mIsLogoClicked = !mIsLogoClicked;
            OnVersionVisibleChanged(mIsLogoClicked);
        }

        public Task<MilezoEventArgs> TryDemo()
        {
            return PerformTask("WelcomeController.TryDemo", ct =>
            {
                // The settings are committed and the unit of work disposed before ConnectDemo
                // runs. The demo flag therefore stays saved even if the connection then fails.
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    mAppSettings.IsDemo = true;
                    mAppSettings.Update(unitOfWork.Db);
                    unitOfWork.Commit();
                }

                // The task returned by ConnectDemo becomes the result of the whole operation.
                return mConnectionManager.ConnectDemo();
            });
        }

        public Task<MilezoEventArgs<ClientVersionData>> GetClientVersion()
        {
            return PerformTask("WelcomeController.GetClientVersion", async ct =>
            {
                MilezoEventArgs<ClientVersionData> result = new MilezoEventArgs<ClientVersionData>();
                // The API manager's loading flag is set before the request starts. This method
                // does not clear it.
                mClientApiManager.IsDataLoadingState = true;
                MilezoEventArgs<System.Collections.Generic.List<ClientVersion>> res = await mClientApiManager.Get(ct);
                if (res.IsSuccess)
                {
                    result.Data = new ClientVersionData();
                    // The device OS is lowercased and compared exactly with each entry's Id. For
                    // example, an OS of "Xyz" matches Id "xyz" but not "XYZ". With no match,
                    // VersionFromServer is null while the result still counts as returned data.
                    result.Data.VersionFromServer = res.Data
                        .FirstOrDefault(i => i.Id == mDeviceManager.OS.ToLower());
                }
                else
                {
                    // On failure the request's state and error data are copied over, and Data
                    // stays unset.
                    result.State = res.State;
                    result.ErrData = res.ErrData;
                }


                return result;
            });
        }

        #endregion

        #region Event Handlers

        protected void OnVersionVisibleChanged(bool isVisible)
        {
            VersionVisibleChanged?.Invoke(isVisible);
        }

        private void ConnectionManager_ConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            // The original sender is kept, so subscribers see the connection manager rather than
            // this controller.
            ConnectionStateChanged?.Invoke(sender, e);
        }

        #endregion
    }
}
