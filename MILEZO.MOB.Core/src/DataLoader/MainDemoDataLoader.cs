/*
 * Seeds the local databases with a bundled demo account and can remove it again. Load reads each
 * demo section from localized JSON through the demo data manager and sets every farm to the
 * device's timezone. It then writes all rows inside one writable unit of work, stamping the demo
 * user's Id as creator, updates application settings, selects a farm and commits. Any exception on
 * that path becomes an error result instead of propagating. Unload clears the current user and
 * selected farm and empties the seeded tables and several related ones, leaving the commit to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.CurveProfiles;
using MILEZO.MOB.Api.CurveProfiles.ClimateValues;
using MILEZO.MOB.Api.CurveProfiles.EggValues;
using MILEZO.MOB.Api.CurveProfiles.Feeds;
using MILEZO.MOB.Api.CurveProfiles.FeedValues;
using MILEZO.MOB.Api.CurveProfiles.Liveabilities;
using MILEZO.MOB.Api.CurveProfiles.WaterValues;
using MILEZO.MOB.Api.Farm.Activities.Alarms;
using MILEZO.MOB.Api.Farm.Activities.HardwareIssues;
using MILEZO.MOB.Api.Farm.Activities.PowerFailures;
using MILEZO.MOB.Api.Farm.Activities.Visits;
using MILEZO.MOB.Api.Farm.Farms;
using MILEZO.MOB.Api.Farm.Members;
using MILEZO.MOB.Api.Location.Activities.Cleanings;
using MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Api.Location.Activities.Disinfections;
using MILEZO.MOB.Api.Location.Activities.PestControls;
using MILEZO.MOB.Api.Location.Locations;
using MILEZO.MOB.Api.Organization.OrganizationUsers;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Api.Users;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.AccessRights;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Farms.Members;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Timezones;
using MILEZO.MOB.Data.Users;
using MILEZO.Shared.Core.Data.Timezone;
using MOB.Common;
using MOB.Common.DB;

namespace MILEZO.MOB.Core.DataLoader
{
    /// <summary>
    /// Implements IDemoDataLoader with only readonly fields, so every effect of a load or unload
    /// lands in the databases or in the shared ApplicationSettings instance.
    /// </summary>
    public class MainDemoDataLoader : IDemoDataLoader
    {
        private readonly IMilezoAppService _mAppService;
        /// <summary>
        /// Supplies the writable unit of work; inserts go through its Db connection and, for most
        /// tables, also through its MergedDb connection.
        /// </summary>
        private readonly IDatabaseService _mDbService;
        /// <summary>
        /// Shared settings object: this loader overwrites UserUnitSystem, RefreshToken and
        /// EssentialDataLoaded and persists them through the Db connection of the current unit of
        /// work.
        /// </summary>
        private readonly ApplicationSettings _mAppSettings;
        private readonly MILEZOUserManager _mUserManager;
        private readonly ITimeZoneInfoHelper _mTimeZoneInfoHelper;
        /// <summary>
        /// Resolves the device timezone to a stored timezone row, first by id and then by UTC
        /// offset, so farms can be given a matching TimezoneId.
        /// </summary>
        private readonly TimezoneManager _mTimezoneManager;
        private readonly DemoDataManager _mDemoDataManager;
        /// <summary>
        /// Created here rather than injected; it only builds the error info that Load reports when
        /// loading fails.
        /// </summary>
        private readonly CoreErrorHelper _mErrorHelper;
        /// <summary>
        /// Stores the injected services as they are, with no null checks, so a null dependency only
        /// surfaces when the member that uses it runs.
        /// </summary>
        public MainDemoDataLoader(IMilezoAppService appService
                                  , IDatabaseService dbService
                                  , ApplicationSettings appSettings
                                  , MILEZOUserManager userManager
                                  , ITimeZoneInfoHelper timeZoneInfoHelper
                                  , TimezoneManager timezoneManager
                                  , DemoDataManager demoDataManager)
        {
            this._mAppService = appService;
            this._mDbService = dbService;
            this._mAppSettings = appSettings;
            this._mUserManager = userManager;
            this._mTimeZoneInfoHelper = timeZoneInfoHelper;
            this._mTimezoneManager = timezoneManager;
            this._mDemoDataManager = demoDataManager;
            this._mErrorHelper = new CoreErrorHelper();
        }
        /// <summary>
        /// Runs synchronously and returns already completed tasks. Both the returned map and the
        /// caller's results map get one entry keyed by this class name, holding the success or
        /// error event args.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            // Holds a single entry: a completed task wrapping the same result that goes into the
            // results map.
            var tasks = new Dictionary<string, Task>();
            MilezoEventArgs result;
            try
            {
                var demoData = this.GetMainDemoTemplate();
                // Passing true asks for a writable unit of work. Every insert, the settings update
                // and the farm selection share it, so they are committed together by the one
                // Commit call below.
                using (var writableDb = this._mDbService.CreateWritable(true))
                {
                    // Inserts the user first inside InsertMainDemoData, which also sets the
                    // current user before any farm is chosen by SelectFarmAutomatically below.
                    this.InsertMainDemoData(writableDb, demoData);
                    if (demoData != null)
                    {
                        // A freshly generated Guid string is stored as the refresh token, and
                        // EssentialDataLoaded is set to true, before the settings are written in
                        // the same unit of work as the demo rows.
                        this._mAppSettings.RefreshToken = Guid.NewGuid().ToString();
                        this._mAppSettings.EssentialDataLoaded = true;
                        this._mAppSettings.Update(writableDb.Db);
                        // Farms and members are already inserted at this point, so the automatic
                        // selection can see the demo farms.
                        this._mAppService.SelectFarmAutomatically(writableDb);
                    }
                    // Commit is reached only when every step above succeeded; an exception skips
                    // it and lands in the catch below.
                    writableDb.Commit();
                    result = new MilezoEventArgs();
                }
            }
            catch
            {
                // Every exception is mapped to the same error code, whether it came from reading
                // JSON, inserting rows or committing, so the caller sees one failure kind and the
                // exception itself is dropped.
                result = new MilezoEventArgs(_mErrorHelper.GetMobErrorInfo(CoreErrorCode.DataLoadingConnectionStateNotContinue));
            }
            // The key is the class name, so a second Load into the same results map throws an
            // ArgumentException from Add; this happens outside the try and is not turned into an
            // error result.
            tasks.Add(typeof(MainDemoDataLoader).Name, Task.FromResult(result));
            results.Add(typeof(MainDemoDataLoader).Name, result);
            // Wraps the map in a completed task so the method fits the asynchronous interface
            // without doing asynchronous work.
            return Task.FromResult(tasks);
        }
        /// <summary>
        /// Builds the full demo data set in memory; nothing is written here. Each property is read
        /// from its own demo JSON resource for the current language, and farms are then assigned
        /// the local timezone.
        /// </summary>
        private MainDemoDataTemplate GetMainDemoTemplate()
        {                        
            // Two-letter language code of the current locale, for example "en" or "de", passed to
            // every read so all sections come from the same language set.
            var locale = LocaleHelper.CurrentTwoLetterISOLanguageName;
            var demoTemplate = new MainDemoDataTemplate()
            {
                User = this._mDemoDataManager.ReadJsonAs<UserResponseData>(DemoDataJson.DEMO_USER, locale),
                Organization = this._mDemoDataManager.ReadJsonAs<OrganizationResponseData>(DemoDataJson.DEMO_ORGANIZATION, locale),
                OrganizationUser = this._mDemoDataManager.ReadJsonAs<OrganizationUserResponseData>(DemoDataJson.DEMO_ORGANIZATION_USER, locale),
                OrganizationUserMe = this._mDemoDataManager.ReadJsonAs<OrganizationUserResponseData>(DemoDataJson.DEMO_ORGANIZATION_USER_ME, locale),
                Farms = this._mDemoDataManager.ReadJsonAs<IEnumerable<FarmResponseData>>(DemoDataJson.DEMO_FARM, locale),
                FarmMembers = this._mDemoDataManager.ReadJsonAs<IEnumerable<FarmMemberResponseData>>(DemoDataJson.DEMO_FARM_MEMBER, locale),
                FarmAlarms = this._mDemoDataManager.ReadJsonAs<IEnumerable<FarmAlarmResponseData>>(DemoDataJson.DEMO_FARM_ALARM, locale),
                FarmHardwareIssues = this._mDemoDataManager.ReadJsonAs<IEnumerable<FarmHardwareIssueResponseData>>(DemoDataJson.DEMO_FARM_HARDWARE_ISSUE, locale),
                FarmPowerFailures = this._mDemoDataManager.ReadJsonAs<IEnumerable<FarmPowerFailureResponseData>>(DemoDataJson.DEMO_FARM_POWER_FAILURE, locale),
                FarmVisits = this._mDemoDataManager.ReadJsonAs<IEnumerable<FarmVisitResponseData>>(DemoDataJson.DEMO_FARM_VISIT, locale),
                Locations = this._mDemoDataManager.ReadJsonAs<IEnumerable<LocationResponseData>>(DemoDataJson.DEMO_LOCATION, locale),
                CurveProfiles = this._mDemoDataManager.ReadJsonAs<IEnumerable<CurveProfileResponseData>>(DemoDataJson.DEMO_CURVEPROFILE, locale),
                CurveFeeds = this._mDemoDataManager.ReadJsonAs<IEnumerable<CurveFeedResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_FEED, locale),
                CurveFeedValues = this._mDemoDataManager.ReadJsonAs<IEnumerable<CurveFeedValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_FEEDVALUE, locale),
                CurveWaterValues = this._mDemoDataManager.ReadJsonAs<IEnumerable<CurveWaterValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_WATERVALUE, locale),
                CurveClimateValues = this._mDemoDataManager.ReadJsonAs<IEnumerable<CurveClimateValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_CLIMATEVALUE, locale),
                CurveEggValues = this._mDemoDataManager.ReadJsonAs<IEnumerable<CurveEggValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_EGGVALUE, locale),
                CurveLiveability = this._mDemoDataManager.ReadJsonAs<IEnumerable<CurveLiveabilityResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_LIVEABILITY, locale)
            };
            // Returns the same template object after its farms have been updated in place.
            return this.UpdateTimezoneInfomation(demoTemplate);
        }
        /// <summary>
        /// Mutates the farm entries of the given template and returns that same instance. Farms
        /// keep the TimezoneId from the JSON when no stored timezone matches the device.
        /// </summary>
        private MainDemoDataTemplate UpdateTimezoneInfomation(MainDemoDataTemplate data)
        {
            // The device timezone id is tried first because an exact id match is more specific
            // than an offset match.
            var localTimezoneId = this._mTimeZoneInfoHelper.GetLocalTimezoneId();
            var timezone = this._mTimezoneManager.GetData(localTimezoneId);
            if (timezone == null)
            {
                // Fallback by base offset in whole minutes, for example UTC+05:30 gives 330 and
                // UTC-05:00 gives -300. BaseUtcOffset ignores daylight saving, so the standard
                // offset is used even in summer.
                timezone = this._mTimezoneManager.GetByUtcOffset((int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes);
            }
            if (timezone != null)
            {
                // Every farm gets the same timezone id; data.Farms is read here without a null
                // check.
                foreach (var farmData in data.Farms)
                {
                    farmData.TimezoneId = timezone.Id;
                }
            }
            return data;
        }
        /// <summary>
        /// Writes the template into the unit of work in a fixed order: the user first, then the
        /// organization and its memberships, farms and their activities, locations, and finally
        /// curve profiles followed by their curve detail tables.
        /// </summary>
        private void InsertMainDemoData(DatabaseUnitOfWork writableDb, MainDemoDataTemplate data)
        {
            if (data != null)
            {
                // The user insert also sets the unit system and the current user, and its Id is
                // stamped as creator on all rows inserted after it.
                this.InsertUser(writableDb, data.User);
                // Each helper gets the user Id as a string and parses it back to a Guid.
                // Guid.ToString yields the standard dashed form, which Guid.Parse accepts, so the
                // value round-trips unchanged.
                this.InsertOrganization(writableDb, data.Organization, data.User.Id.ToString());
                this.InsertOrganizationUserMe(writableDb, data.OrganizationUserMe, data.User.Id.ToString());
                this.InsertOrganizationUser(writableDb, data.OrganizationUser, data.User.Id.ToString());
                this.InsertFarm(writableDb, data.Farms, data.User.Id.ToString());
                this.InsertFarmMember(writableDb, data.FarmMembers, data.User.Id.ToString());
                this.InsertFarmAlarms(writableDb, data.FarmAlarms, data.User.Id.ToString());
                this.InsertFarmHardwareIssues(writableDb, data.FarmHardwareIssues, data.User.Id.ToString());
                this.InsertFarmPowerFailures(writableDb, data.FarmPowerFailures, data.User.Id.ToString());
                this.InsertFarmVisits(writableDb, data.FarmVisits, data.User.Id.ToString());
                this.InsertLocations(writableDb, data.Locations, data.User.Id.ToString());                
                this.InsertCurveProfiles(writableDb, data.CurveProfiles, data.User.Id.ToString());
                this.InsertCurveFeeds(writableDb, data.CurveFeeds, data.User.Id.ToString());
                this.InsertCurveFeedValues(writableDb, data.CurveFeedValues, data.User.Id.ToString());
                this.InsertCurveWaterValues(writableDb, data.CurveWaterValues, data.User.Id.ToString());
                this.InsertCurveClimateValues(writableDb, data.CurveClimateValues, data.User.Id.ToString());
                this.InsertCurveEggValues(writableDb, data.CurveEggValues, data.User.Id.ToString());
                this.InsertCurveLiveability(writableDb, data.CurveLiveability, data.User.Id.ToString());
            }
        }
        /// <summary>
        /// Inserts the demo user into both databases, copies its unit system into the settings and
        /// makes it the current user.
        /// </summary>
        private void InsertUser(DatabaseUnitOfWork writableDb, UserResponseData userData)
        {
            var user = userData.ToModel();
            // A plain Insert with no conflict clause, so an existing User row with the same key
            // raises a constraint error, which Load turns into its error result.
            writableDb.Db.Connection.Insert(user);
            writableDb.MergedDb.Connection.Insert(user);
            // UnitSystem is nullable; reading Value when the demo user has none throws
            // InvalidOperationException and aborts the whole load.
            this._mAppSettings.UserUnitSystem = user.UnitSystem.Value;
            this._mAppSettings.Update(writableDb.Db);
            // Sets the current user inside the same unit of work, so it takes effect together with
            // the rest of the load.
            this._mUserManager.SetCurrentUser(writableDb, user.Id);
        }
        /// <summary>
        /// Converts the organization, stamps the demo user as creator and modifier, and writes it
        /// to both databases with a plain Insert.
        /// </summary>
        private void InsertOrganization(DatabaseUnitOfWork writableDb, OrganizationResponseData organizationData, string userId)
        {
            var organization = organizationData.ToModel();
            // userId must be a parseable Guid string; a bad value throws FormatException here.
            organization.CreatedBy = Guid.Parse(userId);
            organization.ModifiedBy = Guid.Parse(userId);
            writableDb.Db.Connection.Insert(organization);
            writableDb.MergedDb.Connection.Insert(organization);
        }
        /// <summary>
        /// Builds the current user's own membership row through ToMeModel and writes it only to Db,
        /// not to MergedDb.
        /// </summary>
        private void InsertOrganizationUserMe(DatabaseUnitOfWork writableDb, OrganizationUserResponseData organizationUserData, string userId)
        {
            var me = organizationUserData.ToMeModel();
            me.CreatedBy = Guid.Parse(userId);
            me.ModifiedBy = Guid.Parse(userId);
            writableDb.Db.Connection.Insert(me);
        }
        /// <summary>
        /// Writes the general organization membership row from the ToModel conversion, again only
        /// to Db.
        /// </summary>
        private void InsertOrganizationUser(DatabaseUnitOfWork writableDb, OrganizationUserResponseData organizationUserData, string userId)
        {
            var member = organizationUserData.ToModel();
            member.CreatedBy = Guid.Parse(userId);
            member.ModifiedBy = Guid.Parse(userId);
            writableDb.Db.Connection.Insert(member);
        }
        /// <summary>
        /// Converts all farms, stamps creator and modifier, and writes the list to both databases;
        /// a null list is skipped without error.
        /// </summary>
        private void InsertFarm(DatabaseUnitOfWork writableDb, IEnumerable<FarmResponseData> farmDatas, string userId)
        {
            if (farmDatas != null)
            {
                // ToList materializes the converted models once, so the stamping loop and both
                // InsertAll calls work on the same objects.
                var farms = farmDatas.Select(x => x.ToModel()).ToList();
                foreach (var farm in farms)
                {
                    farm.CreatedBy = Guid.Parse(userId);
                    farm.ModifiedBy = Guid.Parse(userId);
                }
                // "OR REPLACE" makes a row whose primary key already exists get overwritten
                // instead of failing, so rerunning the seed over old farm rows succeeds.
                writableDb.Db.Connection.InsertAll(farms, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(farms, "OR REPLACE");
            }
        }        
        /// <summary>
        /// Farm members are written only to Db, with the same replace-on-conflict behaviour; a null
        /// list is skipped.
        /// </summary>
        private void InsertFarmMember(DatabaseUnitOfWork writableDb, IEnumerable<FarmMemberResponseData> farmMemberDatas, string userId)
        {
            if (farmMemberDatas != null)
            {
                var farmMembers = farmMemberDatas.Select(x => x.ToModel()).ToList();
                foreach (var farmMember in farmMembers)
                {
                    farmMember.CreatedBy = Guid.Parse(userId);
                    farmMember.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(farmMembers, "OR REPLACE");
            }
        }        
        /// <summary>
        /// Alarms, and the hardware issues, power failures and visits that follow, use one pattern:
        /// convert, stamp creator and modifier, replace-insert into both databases, skip when null.
        /// </summary>
        private void InsertFarmAlarms(DatabaseUnitOfWork writableDb, IEnumerable<FarmAlarmResponseData> farmAlarmDatas, string userId)
        {
            if (farmAlarmDatas != null)
            {
                var farmAlarms = farmAlarmDatas.Select(x => x.ToModel()).ToList();
                foreach (var farmAlarm in farmAlarms)
                {
                    farmAlarm.CreatedBy = Guid.Parse(userId);
                    farmAlarm.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(farmAlarms, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(farmAlarms, "OR REPLACE");
            }
        }
        private void InsertFarmHardwareIssues(DatabaseUnitOfWork writableDb, IEnumerable<FarmHardwareIssueResponseData> hardwareIssueDatas, string userId)
        {
            if (hardwareIssueDatas != null)
            {
                var hardwareIssues = hardwareIssueDatas.Select(x => x.ToModel()).ToList();
                foreach (var hardwareIssue in hardwareIssues)
                {
                    hardwareIssue.CreatedBy = Guid.Parse(userId);
                    hardwareIssue.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(hardwareIssues, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(hardwareIssues, "OR REPLACE");
            }
        }
        private void InsertFarmPowerFailures(DatabaseUnitOfWork writableDb, IEnumerable<FarmPowerFailureResponseData> powerFailureDatas, string userId)
        {
            if (powerFailureDatas != null)
            {
                var powerFailures = powerFailureDatas.Select(x => x.ToModel()).ToList();
                foreach (var powerFailure in powerFailures)
                {
                    powerFailure.CreatedBy = Guid.Parse(userId);
                    powerFailure.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(powerFailures, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(powerFailures, "OR REPLACE");
            }
        }        
        private void InsertFarmVisits(DatabaseUnitOfWork writableDb, IEnumerable<FarmVisitResponseData> farmVisitDatas, string userId)
        {
            if (farmVisitDatas != null)
            {
                var farmVisits = farmVisitDatas.Select(x => x.ToModel()).ToList();
                foreach (var farmVisit in farmVisits)
                {
                    farmVisit.CreatedBy = Guid.Parse(userId);
                    farmVisit.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(farmVisits, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(farmVisits, "OR REPLACE");
            }
        }        
        /// <summary>
        /// Locations follow the same convert, stamp and replace-insert pattern into both databases.
        /// </summary>
        private void InsertLocations(DatabaseUnitOfWork writableDb, IEnumerable<LocationResponseData> locationsData, string userId)
        {
            if (locationsData != null)
            {
                var locations = locationsData.Select(x => x.ToModel()).ToList();
                foreach (var location in locations)
                {
                    location.CreatedBy = Guid.Parse(userId);
                    location.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(locations, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(locations, "OR REPLACE");
            }
        }
        private void InsertLocationCleanings(DatabaseUnitOfWork writableDb, IEnumerable<LocationCleaningResponseData> cleaningData, string userId)
        {
            if (cleaningData != null)
            {
                var cleaningLocations = cleaningData.Select(x => x.ToModel()).ToList();
                foreach (var cleaningLocation in cleaningLocations)
                {
                    cleaningLocation.CreatedBy = Guid.Parse(userId);
                    cleaningLocation.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(cleaningLocations, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(cleaningLocations, "OR REPLACE");
            }
        }        
        private void InsertLocationCleaningDrinkingSystems(DatabaseUnitOfWork writableDb, IEnumerable<LocationCleaningDrinkingSystemResponseData> cleaningData, string userId)
        {
            if (cleaningData != null)
            {
                var cleaningLocations = cleaningData.Select(x => x.ToModel()).ToList();
                foreach (var cleaningLocation in cleaningLocations)
                {
                    cleaningLocation.CreatedBy = Guid.Parse(userId);
                    cleaningLocation.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(cleaningLocations, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(cleaningLocations, "OR REPLACE");
            }
        }
        private void InsertLocationDisinfections(DatabaseUnitOfWork writableDb, IEnumerable<LocationDisinfectionResponseData> disinfectionData, string userId)
        {
            if (disinfectionData != null)
            {
                var disinfectionLocations = disinfectionData.Select(x => x.ToModel()).ToList();
                foreach (var disinfectionLocation in disinfectionLocations)
                {
                    disinfectionLocation.CreatedBy = Guid.Parse(userId);
                    disinfectionLocation.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(disinfectionLocations, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(disinfectionLocations, "OR REPLACE");
            }
        }
        private void InsertLocationPestControls(DatabaseUnitOfWork writableDb, IEnumerable<LocationPestControlResponseData> pestControlData, string userId)
        {
            if (pestControlData != null)
            {
                var pestControlLocations = pestControlData.Select(x => x.ToModel()).ToList();
                foreach (var pestControlLocation in pestControlLocations)
                {
                    pestControlLocation.CreatedBy = Guid.Parse(userId);
                    pestControlLocation.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(pestControlLocations, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(pestControlLocations, "OR REPLACE");
            }
        }        
        /// <summary>
        /// Curve profiles are stamped with creator and modifier and written to both databases
        /// before their feeds and value rows.
        /// </summary>
        private void InsertCurveProfiles(DatabaseUnitOfWork writableDb, IEnumerable<CurveProfileResponseData> responseData, string userId)
        {
            if (responseData != null)
            {
                var curveProfiles = responseData.Select(x => x.ToModel()).ToList();
                foreach (var curveProfilelLocation in curveProfiles)
                {
                    curveProfilelLocation.CreatedBy = Guid.Parse(userId);
                    curveProfilelLocation.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(curveProfiles, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(curveProfiles, "OR REPLACE");
            }
        }
        private void InsertCurveFeeds(DatabaseUnitOfWork writableDb, IEnumerable<CurveFeedResponseData> responseData, string userId)
        {
            if (responseData != null)
            {
                var curveFeeds = responseData.Select(x => x.ToModel()).ToList();
                foreach (var curveFeedLocation in curveFeeds)
                {
                    curveFeedLocation.CreatedBy = Guid.Parse(userId);
                    curveFeedLocation.ModifiedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(curveFeeds, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(curveFeeds, "OR REPLACE");
            }
        }
        /// <summary>
        /// For feed values and the water, climate, egg and liveability rows below, only CreatedBy
        /// is stamped; ModifiedBy stays as the conversion produced it.
        /// </summary>
        private void InsertCurveFeedValues(DatabaseUnitOfWork writableDb, IEnumerable<CurveFeedValueResponseData> responseData, string userId)
        {
            if (responseData != null)
            {
                var curveFeedValues = responseData.Select(x => x.ToModel()).ToList();
                foreach (var curveFeedValue in curveFeedValues)
                {
                    curveFeedValue.CreatedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(curveFeedValues, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(curveFeedValues, "OR REPLACE");
            }
        }
        /// <summary>
        /// Same pattern for water values: convert, set CreatedBy, replace-insert into Db and
        /// MergedDb.
        /// </summary>
        private void InsertCurveWaterValues(DatabaseUnitOfWork writableDb, IEnumerable<CurveWaterValueResponseData> responseData, string userId)
        {
            if (responseData != null)
            {
                var CurveWaterValues = responseData.Select(x => x.ToModel()).ToList();
                foreach (var CurveWaterValue in CurveWaterValues)
                {
                    CurveWaterValue.CreatedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(CurveWaterValues, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(CurveWaterValues, "OR REPLACE");
            }
        }
        /// <summary>
        /// Same pattern for climate values, skipped entirely when the list is null.
        /// </summary>
        private void InsertCurveClimateValues(DatabaseUnitOfWork writableDb, IEnumerable<CurveClimateValueResponseData> responseData, string userId)
        {
            if (responseData != null)
            {
                var curveClimateValues = responseData.Select(x => x.ToModel()).ToList();
                foreach (var curveClimateValue in curveClimateValues)
                {
                    curveClimateValue.CreatedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(curveClimateValues, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(curveClimateValues, "OR REPLACE");
            }
        }
        /// <summary>
        /// Same pattern for egg values; the list is materialized once so both inserts share the
        /// stamped objects.
        /// </summary>
        private void InsertCurveEggValues(DatabaseUnitOfWork writableDb, IEnumerable<CurveEggValueResponseData> responseData, string userId)
        {
            if (responseData != null)
            {
                var curveWateregg = responseData.Select(x => x.ToModel()).ToList();
                foreach (var curveEggValue in curveWateregg)
                {
                    curveEggValue.CreatedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(curveWateregg, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(curveWateregg, "OR REPLACE");
            }
        }
        /// <summary>
        /// Last step of the seed: liveability rows are stamped and replace-inserted into both
        /// databases.
        /// </summary>
        private void InsertCurveLiveability(DatabaseUnitOfWork writableDb, IEnumerable<CurveLiveabilityResponseData> responseData, string userId)
        {
            if (responseData != null)
            {
                var curveLiveability = responseData.Select(x => x.ToModel()).ToList();
                foreach (var curveLive in curveLiveability)
                {
                    curveLive.CreatedBy = Guid.Parse(userId);
                }
                writableDb.Db.Connection.InsertAll(curveLiveability, "OR REPLACE");
                writableDb.MergedDb.Connection.InsertAll(curveLiveability, "OR REPLACE");
            }
        }
        /// <summary>
        /// Removes demo state inside the caller's unit of work and does not commit it. Db is
        /// emptied of more tables than were seeded, including change tracking, access rights,
        /// suppliers, permissions and update timestamps, while MergedDb only loses the tables that
        /// Load writes there plus attachments.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            // The current user is reset to the empty Guid string before the User rows are deleted,
            // so it no longer points at the demo user.
            this._mUserManager.SetCurrentUser(writableDb, Guid.Empty.ToString());
            writableDb.Db.Connection.DeleteAll<User>();
            // The selected farm is cleared before the Farm rows are deleted further down, so it
            // never names a deleted farm.
            this._mAppService.ClearSelectedFarm(writableDb);            
            // Change tracking rows are emptied as well, so no pending changes are left after the
            // reset.
            writableDb.Db.Connection.DeleteAll<MasterChangeInfo>();
            writableDb.Db.Connection.DeleteAll<DetailChangeInfo>();
            writableDb.Db.Connection.DeleteAll<OrganizationUserMe>();
            writableDb.Db.Connection.DeleteAll<OrganizationUser>();
            writableDb.Db.Connection.DeleteAll<FarmMember>();            
            writableDb.Db.Connection.DeleteAll<AccessRight>();            
            writableDb.Db.Connection.DeleteAll<FMSupplier>();            
            writableDb.Db.Connection.DeleteAll<PermissionMe>();            
            // Clearing update timestamps as well means nothing recorded from the demo session
            // remains in these tables.
            writableDb.Db.Connection.DeleteAll<LastUpdateTimestamp>();
            writableDb.Db.Connection.DeleteAll<Organization>();
            writableDb.Db.Connection.DeleteAll<Farm>();
            writableDb.Db.Connection.DeleteAll<FarmAlarm>();
            writableDb.Db.Connection.DeleteAll<FarmHardwareIssue>();
            writableDb.Db.Connection.DeleteAll<FarmPowerFailure>();
            writableDb.Db.Connection.DeleteAll<FarmVisit>();
            writableDb.Db.Connection.DeleteAll<Location>();
            writableDb.Db.Connection.DeleteAll<Attachment>();
            writableDb.Db.Connection.DeleteAll<CurveProfile>();
            writableDb.Db.Connection.DeleteAll<CurveFeed>();
            writableDb.Db.Connection.DeleteAll<CurveFeedValue>();
            writableDb.Db.Connection.DeleteAll<CurveWaterValue>();
            writableDb.Db.Connection.DeleteAll<CurveClimateValue>();
            writableDb.Db.Connection.DeleteAll<CurveEggValue>();
            writableDb.Db.Connection.DeleteAll<CurveLiveability>();            
            // MergedDb receives the same deletions for each table Load writes there; the
            // organization user rows and farm members exist only in Db, so they are not deleted
            // here.
            writableDb.MergedDb.Connection.DeleteAll<User>();
            writableDb.MergedDb.Connection.DeleteAll<Organization>();
            writableDb.MergedDb.Connection.DeleteAll<Farm>();
            writableDb.MergedDb.Connection.DeleteAll<FarmAlarm>();
            writableDb.MergedDb.Connection.DeleteAll<FarmHardwareIssue>();
            writableDb.MergedDb.Connection.DeleteAll<FarmPowerFailure>();
            writableDb.MergedDb.Connection.DeleteAll<FarmVisit>();
            writableDb.MergedDb.Connection.DeleteAll<Location>();
            writableDb.MergedDb.Connection.DeleteAll<Attachment>();
            writableDb.MergedDb.Connection.DeleteAll<CurveProfile>();
            writableDb.MergedDb.Connection.DeleteAll<CurveFeed>();
            writableDb.MergedDb.Connection.DeleteAll<CurveFeedValue>();
            writableDb.MergedDb.Connection.DeleteAll<CurveWaterValue>();
            writableDb.MergedDb.Connection.DeleteAll<CurveClimateValue>();
            writableDb.MergedDb.Connection.DeleteAll<CurveEggValue>();
            writableDb.MergedDb.Connection.DeleteAll<CurveLiveability>();
        }
    }
}
