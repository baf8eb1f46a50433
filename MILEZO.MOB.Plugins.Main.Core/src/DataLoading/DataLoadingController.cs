/*
 * Drives the step between sign-in and loaded data. It relays connection-state changes, polls the
 * user's profile on a timer until the account is verified, and then starts the data load.
 * Initialize subscribes to ConnectionManager and sets the flag the timer callback checks.
 * Uninitialize unsubscribes, disposes the timer and clears that flag. The other public methods
 * each wrap one API or connection call in PerformTask: resending the confirmation email, entering
 * demo mode, fetching the client version for this device's OS, loading data and signing out.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Versions.ClientVersions;
using MILEZO.MOB.Plugins.Main.Core.Launcher;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.DataLoading
{
    public class DataLoadingController : CoreController
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly UserApiManager mUserApiManager;
        private readonly IDatabaseService mDbService;
        private readonly ConnectionManager mConnectionManager;
        private readonly MILEZOUserManager mUserManager;
        private readonly ClientVersionApiManager mClientApiManager;
        private readonly IDeviceManager mDeviceManager;

        /// <summary>
        /// The polling timer, which is null while stopped. StartTimer creates it, and DisposeTimer
        /// disposes it and clears the field.
        /// </summary>
        private Timer mTimer;

        /// <summary>
        /// Initialize sets this and Uninitialize clears it. The timer callback skips its turn while
        /// it is false.
        /// </summary>
        private bool mIsInit = false;
        public event EventHandler<StateChangedEventArgs> ConnectionStateChanged;

        public bool IsSignIn
        {
            get
            {
                return mUserManager.IsSignIn;
            }
        }

        public ConnectionStateType ConnectionState
        {
            get
            {
                return mConnectionManager.State.Name;
            }
        }

        /// <summary>
        /// Guards the check of the timer snapshot and mIsInit in TimerCallback.
        /// </summary>
        private object mLock = new object();  // Lock object

        public DataLoadingController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager, ApplicationSettings appSettings, UserApiManager userApiManager, IDatabaseService dbService, MILEZOUserManager userManager, ClientVersionApiManager clientApiManager, IDeviceManager deviceManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mConnectionManager = connectionManager;
            this.mAppSettings = appSettings;
            this.mUserApiManager = userApiManager;
            this.mDbService = dbService;
            this.mUserManager = userManager;
            this.mClientApiManager = clientApiManager;
            this.mDeviceManager = deviceManager;
        }

        public void Initialize()
        {
            mIsInit = true;
            mConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
        }

        public void Uninitialize()
        {
            mConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
            DisposeTimer();
            mIsInit = false;
        }

        public void StartUserProfileTimer()
        {
            // Any running timer is disposed first, so restarting never leaves two timers firing.
            StopTimer();
            StartTimer();
        }

        public void StopUserProfileTimer()
        {
            StopTimer();
        }

        private void StartTimer()
        {
            try
            {
                // The first tick comes after 1000 ms and later ticks every 5000 ms. Each runs on a
                // thread-pool thread with a null state.
                mTimer = new Timer(TimerCallback, null, 1000, 5000);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (AggregateException)
            {
            }
        }

        private void StopTimer()
        {
            DisposeTimer();
        }

        /// <summary>
        /// Each tick fetches the current user from the server. When an id comes back, it stores
        /// that user as current; if the stored user has Verified equal to 1, it stops polling and
        /// starts LoadData. The timer does not wait for a previous async callback, so ticks can
        /// overlap.
        /// </summary>
        private async void TimerCallback(object obj)
        {
            //use local variable to prevent lock variable will be model (settimer null)
            Timer localTimer = mTimer;
            lock (mLock)
            {
                // Because the check uses a snapshot, a concurrent DisposeTimer nulling mTimer
                // cannot change the outcome mid-test. A stopped or uninitialized controller skips
                // the tick.
                if (localTimer == null || !mIsInit)
                {
                    //skip this turn if mTimer is null not init
                    return;
                }
            }

            await PerformTask("DataLoadingController.LoadData", async ct =>
            {
                var userResult = await mUserApiManager.GetMe(ct);
                // A failed call, missing data or an empty id leaves the database untouched, and
                // the server result is still returned.
                if (userResult.IsSuccess && userResult.Data != null && !string.IsNullOrEmpty(userResult.Data.Id))
                {
                    //refresh user data in db
                    using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable())
                    {
                        // The user is saved and committed before GetCurrentUser reads it back, so
                        // the verification check sees the freshly fetched record.
                        mUserManager.SetCurrentUser(writableDb, userResult.Data.Id);
                        writableDb.Commit();
                    }


                    //check if user was confirmed via email
                    User currentUser = mUserManager.GetCurrentUser();
                    if (currentUser != null && currentUser.Verified == 1)
                    {
                        //stop and unload resources
                        StopTimer();

                        // The load task is not awaited, so this tick finishes without waiting for
                        // the data load.
                        LoadData(null).Forget();
                    }
                }

                return userResult;
            });
        }

        private void DisposeTimer()
        {
            if (mTimer != null)
            {
                // Disposing stops further ticks. Clearing the field makes any callback that still
                // runs afterwards skip through its null check.
                mTimer.Dispose();
                mTimer = null;
            }
        }

        public Task<MilezoEventArgs> ResendNotificationEmail()
        {
            return PerformTask("DataLoadingController.ResendNotificationEmail", async ct =>
            {
                // Forwards the server call and returns its result as is.
                return await mUserApiManager.ResendConfirmation(ct);
            });
        }

        public Task<MilezoEventArgs> TryDemo()
        {
            return PerformTask("WelcomeController.TryDemo", async ct =>
            {
                // IsDemo is saved and committed before connecting, so the flag stays stored even
                // if ConnectDemo then fails.
                using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable())
                {
                    mAppSettings.IsDemo = true;
                    mAppSettings.Update(writableDb.Db);

                    writableDb.Commit();
                }

                return await mConnectionManager.ConnectDemo();
            });
        }

        public Task<MilezoEventArgs<ClientVersionData>> GetClientVersion()
        {
            return PerformTask("DataLoadingController.GetClientVersion", async ct =>
            {
                MilezoEventArgs<ClientVersionData> args = new MilezoEventArgs<ClientVersionData>();
                // The manager is put into its data-loading state before the request.
                mClientApiManager.IsDataLoadingState = true;

                var clientVersionResult = await mClientApiManager.Get(ct);

                if (clientVersionResult.IsSuccess)
                {
                    // Server entries are matched on Id against the lowercased device OS, so an OS
                    // reported as "iOS" matches an entry with Id "ios". With no match,
                    // VersionFromServer stays null.
                    args.Data = new ClientVersionData();
                    //filter by "ios, android, web"
                    args.Data.VersionFromServer = clientVersionResult.Data.FirstOrDefault(i => i.Id == mDeviceManager.OS.ToLower());
                }
                else
                {
                    // On failure the state and error data are copied over and Data stays null.
                    args.State = clientVersionResult.State;
                    args.ErrData = clientVersionResult.ErrData;
                }

                return args;
            });
        }

        public new Task<MilezoEventArgs> LoadData(CancellationTokenSource cts = null)
        {
            // When no token source is passed, a new one is created, so the caller has no handle to
            // cancel this load.
            cts = cts ?? new CancellationTokenSource();

            return PerformTask("DataLoadingController.LoadData", async ct =>
            {
                return await mConnectionManager.LoadData();
            }, cts);
        }

        public Task<MilezoEventArgs> SignOut(CancellationTokenSource cts = null)
        {
            cts = cts ?? new CancellationTokenSource();

            return PerformTask("DataLoadingController.SignOut", async ct =>
            {
                // Sign-out is delegated to the connection manager's Disconnect.
                return await mConnectionManager.Disconnect();
            }, cts);
        }

        private void ConnectionManager_ConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            // Re-raises the event to this controller's subscribers, keeping the connection manager
            // as the sender.
            ConnectionStateChanged?.Invoke(sender, e);
        }
    }
}
