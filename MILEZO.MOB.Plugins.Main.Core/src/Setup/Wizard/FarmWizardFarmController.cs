/*
 * Prepares the farm step of the setup wizard. GetData runs on the medium-priority scheduler handed
 * to the base controller and builds a new Farm. The farm's time zone is resolved from the device
 * before the farm manager builds and initializes its property list. The result is a FarmWizardData
 * whose FarmData holds the farm and its properties, while its location and silo lists stay empty.
 */
using System;
using System.Threading.Tasks;

using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Main.Core.Error;

using MOB.Common;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Wizard {

    public class FarmWizardFarmController : CoreController {

        private readonly ITimeZoneInfoHelper mTimeZoneInfoHelper;
        private readonly MILEZO.MOB.Data.Timezones.TimezoneManager mTimezoneManager;
        private readonly FarmManager mFarmManager;
        private readonly MainErrorHelper mErrorHelper;

        #region Properities

        public string Title {
            get {
                return MainStrings.FarmWizard_Farm_Title;
            }
        }

        #endregion

        public FarmWizardFarmController(ITaskSchedulerProvider schedulerProvider, ITimeZoneInfoHelper timeZoneInfoHelper,
                                                    Data.Timezones.TimezoneManager timezoneManager,
                                                    MILEZO.MOB.Data.Farms.FarmManager farmManager) : base(schedulerProvider.MediumPriorityScheduler)
        {

            mTimeZoneInfoHelper = timeZoneInfoHelper;
            mTimezoneManager = timezoneManager;
            mFarmManager = farmManager;
            mErrorHelper = new MainErrorHelper();
        }

        #region Public Interface

        /// <summary>
        /// The work runs inside PerformTask, so the caller gets the FarmWizardData wrapped in
        /// MilezoEventArgs when the task completes.
        /// </summary>
        public Task<MilezoEventArgs<FarmWizardData>> GetData()
        {

            return PerformTask("FarmWizardController.GetData", ct => {

                FarmWizardData data = new FarmWizardData {

                    FarmData = GetFarmData()
                };

                return PackageTaskResult<FarmWizardData>(data);
            });
        }

        private ModelData<Farm> GetFarmData() {

            var farm = new Farm {
                TimezoneId = GetDeviceTimeZoneId()
            };

            // TimezoneId is assigned before this call, so anything the manager reads or
            // initializes from the farm already sees the device zone.
            var properties = mFarmManager.GetPropertyListAndInit(farm);

            var data = new ModelData<Farm>() {

                Model = farm,
                Properties = properties,
            };

            return data;
        }

        /// <summary>
        /// First looks up the platform's local zone id in the manager's table. If that id is
        /// unknown, it matches by the local base UTC offset in whole minutes, so a +05:30 zone
        /// gives 330. When a match is found, its Id is returned. When neither lookup finds one, the
        /// raw device id is returned unchanged.
        /// </summary>
        private string GetDeviceTimeZoneId() {

            var deviceTimeZoneId = mTimeZoneInfoHelper.GetLocalTimezoneId();
            var deviceTimeZone = mTimezoneManager.GetData(deviceTimeZoneId);

            if (deviceTimeZone == null) {
                // BaseUtcOffset is the standard offset without daylight saving, so the fallback
                // matches on standard time whatever the current season.
                deviceTimeZone = mTimezoneManager.GetByUtcOffset((int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes);
            }

            if (deviceTimeZone != null && deviceTimeZoneId != deviceTimeZone.Id)
            {
                deviceTimeZoneId = deviceTimeZone.Id;
            }

            return deviceTimeZoneId;
        }

        #endregion
    }
}
