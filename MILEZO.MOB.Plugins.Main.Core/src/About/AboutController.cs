using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.About
{
    public class AboutController: CoreController
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly IDatabaseService mDbService;
        private readonly MILEZO.MOB.Data.Versions.ServerVersions.ServerVersionApiManager mServerApiManager;

        public AboutController(ITaskSchedulerProvider schedulerProvider, 
            ApplicationSettings appSettings, IDatabaseService dbService,
            MILEZO.MOB.Data.Versions.ServerVersions.ServerVersionApiManager serverApiManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mAppSettings = appSettings;
            mDbService = dbService;
            mServerApiManager = serverApiManager;
        }


        public Task<MilezoEventArgs<AboutData>> GetData()
        {
            return PerformTask("AboutController.GetData", ct =>
            {
                return CreateResult();
            });
        }

        /// <summary>
        /// Raised only by GetDataFromServer after a successful server call, with the same args
        /// object that the task returns.
        /// </summary>
        public event Action<MilezoEventArgs<AboutData>> DataUpdated;

        private Task<MilezoEventArgs<AboutData>> CreateResult()
        {
            AboutData data = new AboutData();
            UpdateGetObject(data);

            return Task.FromResult(new MilezoEventArgs<AboutData>()
            {
                Data = data,
            });
        }

        private void UpdateGetObject(AboutData obj)
        {
            obj.ClientVersion = AppConstants.VERSION;
            // In demo mode the server version shows as "-"; otherwise it comes from the settings
            // value, not from the server response.
            obj.ServerVersion = mAppSettings.IsDemo ? "-" : mAppSettings.ServerVersion;
            obj.AppName = AppConstants.APP_NAME;
            obj.Copyright = AppConstants.ABOUT_COPYRIGHT_MESSAGE;
            obj.AllRightReserved = AppConstants.ABOUT_ALL_RIGHTS_RESERVED_MESSAGE;
            obj.Website = AppConstants.BASE_WEB_CLIENT;
        }

        public Task<MilezoEventArgs<AboutData>> GetDataFromServer()
        {
            return PerformTask("AboutController.GetData", async ct =>
            {
                var stringArgs = await mServerApiManager.Get(ct);
                global::MOB.Common.Util.D.LogD((stringArgs.Data));

                MilezoEventArgs<AboutData> args;
                // On failure the args are built from the failed string result so its state carries
                // over, and subscribers are not notified.
                if (!stringArgs.IsSuccess)
                {
                    args = new MilezoEventArgs<AboutData>(stringArgs);
                    return args;
                }

                args = await CreateResult();
                DataUpdated?.Invoke(args);

                return args;
            });
        }
    }

    /// <summary>
    /// Holds display strings only; the controller sets every property from constants and settings.
    /// </summary>
    public class AboutData
    {
        public string ClientVersion { get; set; }
        public string ServerVersion { get; set; }
        public string AppName { get; set; }
        public string Copyright { get; set; }
        public string AllRightReserved { get; set; }
        public string Website { get; set; }
    }
}
