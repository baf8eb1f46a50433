/*
 * Keeps the local data in step when organizations, farms, the user's own organization membership
 * or access rights change. OnDataChanged sends each event to a handler, and each handler opens one
 * writable unit of work, passes it to every helper, and commits once at the end. A deletion
 * cascades into dependent rows in both the main and the merged database, and each removal is
 * reported through the notifier. The matching stored last-update timestamps are dropped. For
 * access rights, deleted rights are first reconciled against rights that still exist, then the
 * remaining targets are deleted, fresh data may be requested, and a farm reselect check may run.
 * Initialize must run before any event is received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.AccessRights;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Farms.Logs;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Locations.Logs;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.Logs;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Helper;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.Util;
using MILEZO.MOB.Data.Sync.Model.Table;
using Attachment = MILEZO.MOB.Data.Attachments.Attachment;
using BatchReminder = MILEZO.MOB.Data.BatchReminders.BatchReminder;

namespace MILEZO.MOB.Core.ResourcesData
{
    /// <summary>
    /// This controller is used to make sure the local database was up to date. Sometimes the changes doesn't
    /// get reflected because the resource controller is busy, and the new insert doesn't get captured anymore.
    /// So this controller will make sure everytime the new changes broadcasted will all be up to date
    /// </summary>
    internal class DataIntegrityController : IDataIntegrityController, IDataChangedListener
    {
        /// <summary>
        /// Gives the writable units of work. Each handler opens one, and every helper below works
        /// inside that same unit.
        /// </summary>
        private IDatabaseService mDbService;
        /// <summary>
        /// Used for two jobs: subscribing to the four watched resources, and reporting through
        /// AddChanges every row this class deletes.
        /// </summary>
        private IDataChangedNotifier mDataChangedNotifier;
        /// <summary>
        /// Called through CheckIsReselectFarmNeeded after farm-affecting removals. It is given the
        /// open unit of work, so it sees this batch's deletions.
        /// </summary>
        private IMilezoAppService mAppService;
        /// <summary>
        /// Used only on the access-right path, to request data again for resources whose rights
        /// still exist.
        /// </summary>
        private ISyncService mSyncService;

        /// <summary>
        /// Only stores the services. No listener is registered until Initialize runs, so events
        /// raised before that never reach this instance.
        /// </summary>
        public DataIntegrityController(IDatabaseService dbService, IDataChangedNotifier dataChangedNotifier, IMilezoAppService appService, ISyncService syncService)
        {
            mDbService = dbService;
            mDataChangedNotifier = dataChangedNotifier;
            mAppService = appService;
            mSyncService = syncService;
        }

        /// <summary>
        /// Registers this instance for the four resource ids that OnDataChanged switches on. Each
        /// string must match its case label exactly, or the event is delivered but falls through
        /// the switch unhandled.
        /// </summary>
        public void Initialize()
        {
            mDataChangedNotifier.RegisterDataUpdateListener("accessrights", this);
            mDataChangedNotifier.RegisterDataUpdateListener("organizations", this);
            mDataChangedNotifier.RegisterDataUpdateListener("organizations/users/me", this);
            mDataChangedNotifier.RegisterDataUpdateListener("farms", this);
        }

        /// <summary>
        /// Removes the same four registrations that Initialize added. The two lists must be kept in
        /// step, or a registration outlives this call.
        /// </summary>
        public void Uninitialize()
        {
            mDataChangedNotifier.UnregisterDataUpdateListener("accessrights", this);
            mDataChangedNotifier.UnregisterDataUpdateListener("organizations", this);
            mDataChangedNotifier.UnregisterDataUpdateListener("organizations/users/me", this);
            mDataChangedNotifier.UnregisterDataUpdateListener("farms", this);
        }

        public void OnDataChanged(DataChangedEventArgs e)
        {
            // Any resource id outside the four cases is ignored, because there is no default
            // branch.
            switch (e.ResourceId)
            {
                case "accessrights":
                    HandleAccessRightDataChanged(e);
                    break;

                case "organizations":
                    HandleOrganizationDataChanged(e);
                    break;

                case "organizations/users/me":
                    HandleOrganizationUserMeDataChanged(e);
                    break;

                case "farms":
                    HandleFarmDataChanged(e);
                    break;
            }
        }

        /// <summary>
        /// Only Delete changes act here; inserts and updates pass through untouched. For each
        /// deleted organization, its users, its farms and the permissions whose context is that
        /// organization are removed. The organization row itself is not deleted in this method.
        /// </summary>
        private void HandleOrganizationDataChanged(DataChangedEventArgs e)
        {
            using (var writableDb = mDbService.CreateWritable(true))
            {
                foreach (var data in e.Datas)
                {
                    if (data.ChangeType == ChangesSubType.Delete)
                    {
                        // data.Object.Id is the deleted organization's id. It is matched against
                        // OrgId for users and farms, and against ContextId for permissions.
                        DeleteOrganizationRelatedData<OrganizationUser>(writableDb, data.Object.Id, "organizations/users");
                        // Farms are removed by OrgId only. Rows keyed by those farms' ids are not
                        // touched in this method.
                        DeleteOrganizationRelatedData<Farm>(writableDb, data.Object.Id, "farms");
                        DeleteOrganizationRelatedDataInPermissionMe(writableDb, data.Object.Id, "roles/permissions/me");
                    }
                }
                // There is a single commit for the whole event, reached only after every item has
                // been processed. An event with no deletions still commits an empty unit of work.
                writableDb.Commit();
            }
        }

        /// <summary>
        /// Matching rows are read from the main database before the delete, because once deleted
        /// they can no longer be read to build the change notifications. Rows removed from the
        /// merged database are not reported, and no timestamp is reset for this resource.
        /// </summary>
        private void DeleteOrganizationRelatedDataInPermissionMe(DatabaseUnitOfWork writableDb, string organizationId, string resourceId)
        {
            var listToDelete = writableDb.Db.Connection.Table<PermissionMe>().Where(x => x.ContextId == organizationId).ToList();
            writableDb.Db.Connection.Table<PermissionMe>().Delete(x => x.ContextId == organizationId);
            // The merged database is touched only when it already has the table, so a missing
            // table is skipped rather than queried.
            if (writableDb.MergedDb.Connection.HasTable(typeof(PermissionMe).Name))
            {
                writableDb.MergedDb.Connection.Table<PermissionMe>().Delete(x => x.ContextId == organizationId);
            }

            var dataChanges = new List<DataChanged>();
            foreach (var toDelete in listToDelete)
            {
                dataChanges.Add(new DataChanged(toDelete, ChangesSubType.Delete));
            }

            // AddChanges is called even with an empty list, for example when the organization had
            // no permission rows.
            mDataChangedNotifier.AddChanges(resourceId, dataChanges);
        }

        /// <summary>
        /// Deletes rows of type T whose OrgId equals the given organization id, from both databases,
        /// then announces them. The timestamp reset uses an empty context, which matches how
        /// organization-wide resources are keyed elsewhere in this class.
        /// </summary>
        private void DeleteOrganizationRelatedData<T>(DatabaseUnitOfWork writableDb, string organizationId, string resourceId)
            where T : class, IOrgModel, new()
        {
            // A single expression tree is reused for the read and both deletes, so all three
            // select the same rows. Being an expression, it can be translated by the table query
            // rather than run in memory.
            Expression<Func<T, bool>> filter = (x) => x.OrgId == organizationId;
            // Unlike DeleteFarmRelatedData, there is no HasTable check on the main database here,
            // so table T is expected to exist there.
            var listToDelete = writableDb.Db.Connection.Table<T>().Where(filter).ToList();
            writableDb.Db.Connection.Table<T>().Delete(filter);

            if (writableDb.MergedDb.Connection.HasTable(typeof(T).Name))
            {
                writableDb.MergedDb.Connection.Table<T>().Delete(filter);
            }
            
            var dataChangeds = new List<DataChanged>();
            foreach (var toDelete in listToDelete)
            {
                dataChangeds.Add(new DataChanged(toDelete, ChangesSubType.Delete));
            }
            mDataChangedNotifier.AddChanges(resourceId, dataChangeds);
            // The timestamp is reset on every call, even when no rows matched.
            ResetLastUpdatedTime(writableDb, string.Empty, resourceId);
        }

        /// <summary>
        /// A Delete change here carries the organization id in ExtraParam1, not in Object.Id. That
        /// organization is removed from both databases and reported under organizations. Every
        /// item, whatever its change type, also drops the organization-wide timestamp.
        /// </summary>
        private void HandleOrganizationUserMeDataChanged(DataChangedEventArgs e)
        {
            using (var writableDb = mDbService.CreateWritable(true))
            {
                foreach (var data in e.Datas)
                {
                    if (data.ChangeType == ChangesSubType.Delete)
                    {
                        // The filter captures data, so ExtraParam1 is read from the current item
                        // when the query runs.
                        Expression<Func<Organization, bool>> filter = (x) => x.Id == data.ExtraParam1;
                        var listToDelete = writableDb.Db.Connection.Table<Organization>().Where(filter).ToList();
                        writableDb.Db.Connection.Table<Organization>().Delete(filter);

                        if (writableDb.MergedDb.Connection.HasTable(typeof(Organization).Name))
                        {
                            writableDb.MergedDb.Connection.Table<Organization>().Delete(filter);
                        }

                        var dataChangeds = new List<DataChanged>();
                        foreach (var toDelete in listToDelete)
                        {
                            dataChangeds.Add(new DataChanged(toDelete, ChangesSubType.Delete));
                        }
                        mDataChangedNotifier.AddChanges("organizations", dataChangeds);
                    }

                    // This runs for every item, not only deletes, and does the same as
                    // ResetLastUpdatedTime(writableDb, string.Empty, "organizations"). After the
                    // first item removes the row, Find returns null for later items and the step
                    // does nothing.
                    String name = LastUpdateTimeHelper.GetName(string.Empty, "organizations");

                    // Only the main database holds this timestamp row. The merged database is not
                    // checked.
                    var existingInDb = writableDb.Db.Connection.Find<LastUpdateTimestamp>(name);
                    if (existingInDb != null)
                    {
                        writableDb.Db.Connection.Delete(existingInDb);
                    }
                }

                writableDb.Commit();
            }
        }

        /// <summary>
        /// For each deleted farm, every farm-keyed type is cleared by FarmId, reported, and has its
        /// timestamp for that farm reset. Permissions are cleared by ContextId and activity logs
        /// are cleared silently. Everything shares one unit of work, which is committed after the
        /// reselect check.
        /// </summary>
        private void HandleFarmDataChanged(DataChangedEventArgs e)
        {
            // This is set when any farm is deleted, so the reselect check runs once after the loop
            // instead of once per farm.
            var needToCheckFarmId = false;

            using (var writableDb = mDbService.CreateWritable(true))
            {
                foreach (var data in e.Datas)
                {
                    if (data.ChangeType == ChangesSubType.Delete)
                    {
                        // Each call reads, deletes and reports the rows of one type whose FarmId
                        // equals the deleted farm's id, then resets that type's timestamp under
                        // the farm's id. The resource id string keys both the notification and the
                        // timestamp name, so it must match the id used for that type elsewhere.
                        DeleteFarmRelatedData<FarmFullLog>(writableDb, data.Object.Id, "farms/fulllogs");
                        DeleteFarmRelatedData<Attachment>(writableDb, data.Object.Id, "attachments");
                        DeleteFarmRelatedData<CurveProfile>(writableDb, data.Object.Id, "curveprofiles");
                        DeleteFarmRelatedData<CurveFeed>(writableDb, data.Object.Id, "curveprofiles/feeds");
                        DeleteFarmRelatedData<CurveFeedValue>(writableDb, data.Object.Id, "curveprofiles/feedvalues");
                        DeleteFarmRelatedData<CurveWaterValue>(writableDb, data.Object.Id, "curveprofiles/watervalues");
                        DeleteFarmRelatedData<CurveClimateValue>(writableDb, data.Object.Id, "curveprofiles/climatevalues");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters.ChickenBroilerCampylobacter>(writableDb, data.Object.Id, "broiler/campylobacters");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts.ChickenBroilerMoveOut>(writableDb, data.Object.Id, "broiler/moveouts");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmpty>(writableDb, data.Object.Id, "broiler/houseempties");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments.ChickenBroilerTreatment>(writableDb, data.Object.Id, "broiler/treatments");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations.ChickenBroilerVaccination>(writableDb, data.Object.Id, "broiler/vaccinations");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns.ChickenBroilerMoveIn>(writableDb, data.Object.Id, "broiler/moveins");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes.ChickenBroilerNote>(writableDb, data.Object.Id, "broiler/notes");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds.ChickenBroilerDeadBird>(writableDb, data.Object.Id, "broiler/deadbirds");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions.ChickenBroilerFeedConsumption>(writableDb, data.Object.Id, "broiler/feedconsumptions");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions.ChickenBroilerWaterConsumption>(writableDb, data.Object.Id, "broiler/waterconsumptions");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights.ChickenBroilerWeight>(writableDb, data.Object.Id, "broiler/weights");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters.TurkeyBroilerCampylobacter>(writableDb, data.Object.Id, "turkey/campylobacters");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings.TurkeyBroilerGritFeeding>(writableDb, data.Object.Id, "turkey/gritfeedings");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmpty>(writableDb, data.Object.Id, "turkey/houseempties");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities.TurkeyBroilerLitterQuality>(writableDb, data.Object.Id, "turkey/maintainlitterqualities");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns.TurkeyBroilerMoveIn>(writableDb, data.Object.Id, "turkey/moveins");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts.TurkeyBroilerMoveOut>(writableDb, data.Object.Id, "turkey/moveouts");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves.TurkeyBroilerMove>(writableDb, data.Object.Id, "turkey/moves");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders.TurkeyBroilerSplitGender>(writableDb, data.Object.Id, "turkey/splitgenders");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments.TurkeyBroilerTreatment>(writableDb, data.Object.Id, "turkey/treatments");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations.TurkeyBroilerVaccination>(writableDb, data.Object.Id, "turkey/vaccinations");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes.TurkeyBroilerNote>(writableDb, data.Object.Id, "turkey/notes");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds.TurkeyBroilerDeadBird>(writableDb, data.Object.Id, "turkey/deadbirds");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions.TurkeyBroilerFeedConsumption>(writableDb, data.Object.Id, "turkey/feedconsumptions");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions.TurkeyBroilerWaterConsumption>(writableDb, data.Object.Id, "turkey/waterconsumptions");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights.TurkeyBroilerWeight>(writableDb, data.Object.Id, "turkey/weights");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmpty>(writableDb, data.Object.Id, "duck/houseempties");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns.DuckBroilerMoveIn>(writableDb, data.Object.Id, "duck/moveins");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts.DuckBroilerMoveOut>(writableDb, data.Object.Id, "duck/moveouts");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves.DuckBroilerMove>(writableDb, data.Object.Id, "duck/moves");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments.DuckBroilerTreatment>(writableDb, data.Object.Id, "duck/treatments");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations.DuckBroilerVaccination>(writableDb, data.Object.Id, "duck/vaccinations");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes.DuckBroilerNote>(writableDb, data.Object.Id, "duck/notes");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds.DuckBroilerDeadBird>(writableDb, data.Object.Id, "duck/deadbirds");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions.DuckBroilerFeedConsumption>(writableDb, data.Object.Id, "duck/feedconsumptions");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions.DuckBroilerWaterConsumption>(writableDb, data.Object.Id, "duck/waterconsumptions");
                        DeleteFarmRelatedData<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights.DuckBroilerWeight>(writableDb, data.Object.Id, "duck/weights");
                        DeleteFarmRelatedData<LocationTemperature>(writableDb, data.Object.Id, "locations/temperatures");
                        DeleteFarmRelatedData<LocationHumidity>(writableDb, data.Object.Id, "locations/humidities");
                        DeleteFarmRelatedData<BatchReminder>(writableDb, data.Object.Id, "batchreminders");
                        DeleteFarmRelatedData<FarmAlarm>(writableDb, data.Object.Id, "farms/alarms");
                        DeleteFarmRelatedData<FarmHardwareIssue>(writableDb, data.Object.Id, "farms/hardwareissues");
                        DeleteFarmRelatedData<FarmPowerFailure>(writableDb, data.Object.Id, "farms/powerfailures");
                        DeleteFarmRelatedData<FarmVisit>(writableDb, data.Object.Id, "farms/visits");
                        DeleteFarmRelatedData<LocationCleaningDrinkingSystem>(writableDb, data.Object.Id, "locations/cleaningdrinkingsystems");
                        DeleteFarmRelatedData<LocationCleaning>(writableDb, data.Object.Id, "locations/cleanings");
                        DeleteFarmRelatedData<LocationDisinfection>(writableDb, data.Object.Id, "locations/disinfections");
                        DeleteFarmRelatedData<LocationPestControl>(writableDb, data.Object.Id, "locations/pestcontrols");
                        DeleteFarmRelatedData<LocationLog>(writableDb, data.Object.Id, "locations/logs");
                        // Location rows are removed here by FarmId, after the location-keyed
                        // activity, input and log types listed above.
                        DeleteFarmRelatedData<Location>(writableDb, data.Object.Id, "locations");
                        // Permissions are matched on ContextId equal to the farm id. Unlike the
                        // surrounding calls, no timestamp is reset for them.
                        DeleteFarmRelatedInPermissionMe(writableDb, data.Object.Id, "roles/permissions/me");
                        // Silo rows and the silo-keyed types that follow are all matched on
                        // FarmId, like every other call in this block.
                        DeleteFarmRelatedData<Silo>(writableDb, data.Object.Id, "silos");
                        DeleteFarmRelatedData<SiloLocation>(writableDb, data.Object.Id, "silolocations");
                        DeleteFarmRelatedData<SiloLog>(writableDb, data.Object.Id, "silos/logs");
                        DeleteFarmRelatedData<SiloCleaning>(writableDb, data.Object.Id, "silos/cleanings");
                        DeleteFarmRelatedData<SiloDisinfection>(writableDb, data.Object.Id, "silos/disinfections");
                        DeleteFarmRelatedData<SiloFeedDelivery>(writableDb, data.Object.Id, "silos/feeddeliveries");
                        DeleteFarmRelatedData<SiloFillLevel>(writableDb, data.Object.Id, "silos/filllevels");
                        DeleteFarmRelatedData<SiloMaintenance>(writableDb, data.Object.Id, "silos/maintenances");
                        // Master data types are cleared per farm here too, so a deleted farm also
                        // loses its catchers, suppliers, substances, medicaments, vaccines and
                        // veterinarians.
                        DeleteFarmRelatedData<AnimalCatcher>(writableDb, data.Object.Id, "masterdata/animalcatchers");
                        DeleteFarmRelatedData<AnimalSupplier>(writableDb, data.Object.Id, "masterdata/animalsuppliers");
                        DeleteFarmRelatedData<CleaningSubstance>(writableDb, data.Object.Id, "masterdata/cleaningsubstances");
                        DeleteFarmRelatedData<FeedSupplier>(writableDb, data.Object.Id, "masterdata/feedsuppliers");
                        DeleteFarmRelatedData<Medicament>(writableDb, data.Object.Id, "masterdata/medicaments");
                        DeleteFarmRelatedData<Vaccine>(writableDb, data.Object.Id, "masterdata/vaccines");
                        DeleteFarmRelatedData<Veterinarian>(writableDb, data.Object.Id, "masterdata/veterinarians");

                        // ActivityLog passes no resource id. Its rows are deleted from both
                        // databases, but nothing is reported and no timestamp is reset.
                        DeleteFarmRelatedData<ActivityLog>(writableDb, data.Object.Id);

                        needToCheckFarmId = true;
                    }
                }

                if (needToCheckFarmId)
                {
                    // The check gets the uncommitted unit of work, so it already sees every farm
                    // deleted in this batch.
                    mAppService.CheckIsReselectFarmNeeded(writableDb);
                }
                // Commit runs after the reselect check, so any writes that check makes land in the
                // same commit.
                writableDb.Commit();
            }
        }

        /// <summary>
        /// Mirrors DeleteOrganizationRelatedDataInPermissionMe, with the farm id as the context.
        /// Rows are read first so they can be reported, merged rows are removed silently, and no
        /// timestamp is reset.
        /// </summary>
        private void DeleteFarmRelatedInPermissionMe(DatabaseUnitOfWork writableDb, string farmId, string resourceId)
        {
            var listToDelete = writableDb.Db.Connection.Table<PermissionMe>().Where(x => x.ContextId == farmId).ToList();
            writableDb.Db.Connection.Table<PermissionMe>().Delete(x => x.ContextId == farmId);
            if (writableDb.MergedDb.Connection.HasTable(typeof(PermissionMe).Name))
            {
                writableDb.MergedDb.Connection.Table<PermissionMe>().Delete(x => x.ContextId == farmId);
            }

            var dataChanges = new List<DataChanged>();
            foreach (var toDelete in listToDelete)
            {
                dataChanges.Add(new DataChanged(toDelete, ChangesSubType.Delete));
            }

            // Reported even when empty, for example when the farm had no permission rows.
            mDataChangedNotifier.AddChanges(resourceId, dataChanges);
        }

        /// <summary>
        /// Generic cascade step for any type with a FarmId. With a null resourceId the rows are
        /// still deleted, but nothing is reported and no timestamp is reset.
        /// </summary>
        private void DeleteFarmRelatedData<T>(DatabaseUnitOfWork writableDb, string farmId, string resourceId = null)
            where T : class, IFarmModel, new()
        {
            // The same expression selects rows for the read and both deletes, so the reported rows
            // match what the main database removed.
            Expression<Func<T, bool>> filter = (x) => x.FarmId == farmId;
            List<T> listToDelete = null;
            // The main database is guarded as well, unlike the organization variant. If the table
            // is missing there, listToDelete stays null.
            if (writableDb.Db.Connection.HasTable(typeof(T).Name))
            {
                listToDelete = writableDb.Db.Connection.Table<T>().Where(filter).ToList();
                writableDb.Db.Connection.Table<T>().Delete(filter);
            }

            // Runs whether or not the main database had the table, so merged rows can be removed
            // even when nothing is reported for them.
            if (writableDb.MergedDb.Connection.HasTable(typeof(T).Name))
            {
                writableDb.MergedDb.Connection.Table<T>().Delete(filter);
            }
            
            var dataChangeds = new List<DataChanged>();
            // A null list means the main table was missing. An empty list is then reported instead
            // of failing.
            if (listToDelete != null)
            {
                foreach (var toDelete in listToDelete)
                {
                    dataChangeds.Add(new DataChanged(toDelete, ChangesSubType.Delete));
                }
            }

            if (resourceId != null)
            {
                mDataChangedNotifier.AddChanges(resourceId, dataChangeds);
                // The farm id is the timestamp context here, while organization-wide types use an
                // empty context.
                ResetLastUpdatedTime(writableDb, farmId, resourceId);
            }
        }

        /// <summary>
        /// Every event object is hard-cast to AccessRight, so a different type throws before any
        /// database work starts. Changes are grouped by OrgUserId, and each user's deletions are
        /// reconciled only against that same user's remaining rights. All users share one unit of
        /// work and one commit.
        /// </summary>
        private void HandleAccessRightDataChanged(DataChangedEventArgs e)
        {
            // Example: a delete of OneFarm F1 and an insert of OneFarm F1 for user U1, plus one
            // change for U2, give two groups. In the U1 group, the inserted right cancels the
            // pending deletion of F1.
            IEnumerable<IGrouping<string, DataChanged>> groupByUser = e.Datas.GroupBy(d => ((AccessRight)d.Object).OrgUserId);

            using (var writableDb = mDbService.CreateWritable(true))
            {
                foreach (IGrouping<string, DataChanged> listByUser in groupByUser)
                {
                    // Both queries are lazy Where filters over the group. GetDeletedLocations and
                    // the loop below each enumerate one of them. Any change type other than
                    // Delete, such as an insert or update, counts as a right that still exists.
                    var deletedAccessRight = listByUser.Where(d => d.ChangeType == ChangesSubType.Delete);
                    var existingAccessRight = listByUser.Where(d => d.ChangeType != ChangesSubType.Delete);

                    // The event token is passed down only to the sync requests, not to the
                    // database work.
                    HandleOrganizationAccessRightChanged(writableDb, deletedAccessRight, existingAccessRight, e.Token);
                }

                writableDb.Commit();
            }
        }

        /// <summary>
        /// Three steps run in order. Deleted rights are sorted into buckets. Each remaining right
        /// refreshes its resource and removes the pending deletions it overrides. What is left is
        /// deleted and the reselect check runs. The edits in the second step depend on the buckets
        /// built in the first.
        /// </summary>
        private void HandleOrganizationAccessRightChanged(
            DatabaseUnitOfWork writableDb,
            IEnumerable<DataChanged> deletedAccessRight,
            IEnumerable<DataChanged> existingAccessRight,
            CancellationToken token)
        {
            // Raised by any organization or farm-level right that remains. PerformDeleteLocations
            // can also raise its own copy, because bool is passed by value.
            bool potentialFarmReselect = false;

            List<AccessRight> deletingOrganizations;
            List<AccessRight> deletingFarms;
            List<AccessRight> deletingLocations;

            // The three lists are always created, even when there are no deletions, so the edits
            // below never meet a null list.
            GetDeletedLocations(deletedAccessRight, out deletingOrganizations, out deletingFarms, out deletingLocations);

            // The loop variable is named deleted, but it walks the rights that still exist.
            foreach (var deleted in existingAccessRight)
            {
                var accessRight = deleted.Object as AccessRight;

                // Values outside the five handled access types match no case and are skipped.
                switch ((AccessType)accessRight.AccessType)
                {
                    // The organization timestamp is dropped and organizations are requested again.
                    // Pending organization deletions are not filtered in this branch.
                    case AccessType.OneOrganization:
                        {
                            potentialFarmReselect = true;
                            ResetLastUpdatedTime(writableDb, string.Empty, "organizations");
                            // The request is started and Forget is called on its result, so this
                            // method continues without waiting for the data.
                            mSyncService.RequestUpdatedData(string.Empty, "organizations", token).Forget();
                            break;
                        }
                    case AccessType.AllFarm:
                        {
                            potentialFarmReselect = true;
                            ResetLastUpdatedTime(writableDb, string.Empty, "farms");
                            // Removes every pending OneFarm deletion of the same user, across all
                            // organizations. Pending AllFarm deletions remain in the list.
                            deletingFarms.RemoveAll(d => d.AccessType == (int)AccessType.OneFarm && d.OrgUserId == accessRight.OrgUserId);
                            mSyncService.RequestUpdatedData(string.Empty, "farms", token).Forget();
                            break;
                        }
                    case AccessType.OneFarm:
                        {
                            potentialFarmReselect = true;
                            // The timestamp reset and list edits happen in
                            // ProcessOneFarmAccessRight. The request below uses an empty context.
                            ProcessOneFarmAccessRight(deletingFarms, writableDb, accessRight);
                            mSyncService.RequestUpdatedData(string.Empty, "farms", token).Forget();
                            break;
                        }
                    case AccessType.AllHouse:
                        {
                            // The locations timestamp is reset under accessRight.ContextId, which
                            // is a farm id for AllHouse, while the request below uses an empty
                            // context.
                            ResetLastUpdatedTime(writableDb, accessRight.ContextId, "locations");
                            // Same-user OneHouse deletions are dropped, across all farms.
                            deletingLocations.RemoveAll(d => d.AccessType == (int)AccessType.OneHouse && d.OrgUserId == accessRight.OrgUserId);
                            mSyncService.RequestUpdatedData(string.Empty, "locations", token).Forget();
                            break;
                        }
                    case AccessType.OneHouse:
                        {
                            // This branch requests no data. It only resets the timestamp and edits
                            // the pending list in the helper.
                            ProcessOneHouseAccessRight(deletingLocations, writableDb, accessRight);
                            break;
                        }
                }
            }

            // The list is built as organizations, then farms, then houses, so deletions run in
            // that order.
            var deletingList = new List<AccessRight>();
            deletingList.AddRange(deletingOrganizations);
            deletingList.AddRange(deletingFarms);
            deletingList.AddRange(deletingLocations);

            PerformDeleteLocations(writableDb, deletingList, potentialFarmReselect);
        }
        
        /// <summary>
        /// A Farm access right that still exists overrides any pending deletion of that same farm,
        /// so those deletions are removed from the list. If the same user also lost AllFarm in
        /// this batch, that broad deletion is replaced by single deletions of every other farm the
        /// local database knows for that organization. This keeps the retained farm while the rest
        /// still go.
        /// </summary>
        private void ProcessOneFarmAccessRight(List<AccessRight> deletingFarms, DatabaseUnitOfWork writableDb, AccessRight accessRight)
        {
            // Farms are reset with an empty context, while the house version resets under the
            // house's own id.
            ResetLastUpdatedTime(writableDb, string.Empty, "farms");
            // Matching is on ContextId only, so a pending deletion of this farm by any user in the
            // group is removed.
            deletingFarms.RemoveAll(d => d.AccessType == (int)AccessType.OneFarm && d.ContextId == accessRight.ContextId);

            // need to check if in the process of delete farms, there's AllFarm of the same user
            if (deletingFarms.Exists(d => d.AccessType == (int)AccessType.AllFarm && d.OrgUserId == accessRight.OrgUserId))
            {
                // Snapshotted with ToList because RemoveAllExceptCurrentChange edits deletingFarms
                // inside the loop. A lazy query over a List that changes throws
                // InvalidOperationException on the next step.
                var allFarmsList = deletingFarms.Where(d => d.AccessType == (int)AccessType.AllFarm && d.OrgUserId == accessRight.OrgUserId).ToList();
                foreach (var allFarms in allFarmsList)
                {
                    var organizationId = allFarms.ContextId;
                    // Reads the farms still stored locally, since the actual deletions happen
                    // later in PerformDeleteLocations. Example: organization O holds F1, F2 and
                    // F3, and F2 is kept, so OneFarm entries for F1 and F3 replace the AllFarm
                    // entry.
                    var list = writableDb.Db.Connection.Table<Farm>().Where(x => x.OrgId == organizationId).ToList();
                    // deletingFarms is passed as the parameter named deletingLocations. The helper
                    // is shared by the farm and house levels.
                    RemoveAllExceptCurrentChange(deletingFarms, list, organizationId, accessRight, allFarms);
                }
            }
        }

        /// <summary>
        /// Rewrites the pending deletions so that one retained access right is spared from a
        /// broader removal. The broad entry of removeAllAccessRight's type (AllFarm or AllHouse) whose
        /// ContextId matches contextId is dropped first.
        /// Each item in list other than the one accessRight points to is then added back as its own
        /// single entry (OneFarm for AllFarm, OneHouse for AllHouse), with the identity, role, user
        /// and audit fields copied from removeAllAccessRight.
        /// Example: three farms A, B and C are pending removal through one broad entry, and the
        /// current change keeps B. The result is two single entries, one for A and one for C. The
        /// items are added without checking for duplicates, so an item already queued individually
        /// can end up listed twice.
        /// </summary>
        private void RemoveAllExceptCurrentChange<T>(List<AccessRight> deletingLocations, List<T> list, string contextId, AccessRight accessRight, AccessRight removeAllAccessRight) where T : class, IModel
        {
            // remove the delete-all entry of this context, it gets replaced by single deletions below
            deletingLocations.RemoveAll(d => d.AccessType == removeAllAccessRight.AccessType && d.ContextId == contextId);

            // we want to keep the current deleted item, and delete the rest
            foreach (var item in list)
            {
                // Compared by Id. The retained item is skipped, and every other item becomes its
                // own single deletion.
                if (item.Id != accessRight.ContextId)
                {
                    // Every added entry reuses removeAllAccessRight.Id. PerformDeleteLocations
                    // reads only AccessType and ContextId, so the shared Id does not affect which
                    // rows are deleted. Any type other than AllHouse maps to OneFarm.
                    deletingLocations.Add(new AccessRight {
                        Id = removeAllAccessRight.Id,
                        AccessRole = removeAllAccessRight.AccessRole,
                        AccessType = removeAllAccessRight.AccessType == (int)AccessType.AllHouse ? (int)AccessType.OneHouse : (int)AccessType.OneFarm,
                        ContextId = item.Id,
                        OrgUserId = removeAllAccessRight.OrgUserId,
                        CreatedBy = removeAllAccessRight.CreatedBy,
                        CreatedTime = removeAllAccessRight.CreatedTime,
                        ModifiedBy = removeAllAccessRight.ModifiedBy,
                        ModifiedTime = removeAllAccessRight.ModifiedTime,
                    });
                }
            }
        }

        /// <summary>
        /// This mirrors ProcessOneFarmAccessRight at house level. The timestamp for the house's
        /// ContextId is reset, any pending deletion of that same house is removed, and a pending
        /// AllHouse deletion for the same user is expanded into per-house deletions that skip the
        /// retained house.
        /// </summary>
        private void ProcessOneHouseAccessRight(List<AccessRight> deletingLocations, DatabaseUnitOfWork writableDb, AccessRight accessRight)
        {
            // The timestamp name uses the house id as its context, under locations.
            ResetLastUpdatedTime(writableDb, accessRight.ContextId, "locations");
            // Matching is on ContextId only, whoever's deletion it was.
            deletingLocations.RemoveAll(d => d.AccessType == (int)AccessType.OneHouse && d.ContextId == accessRight.ContextId);

            // need to check if the deletion of all houses is part of deleting list as well
            var houseAllHousesList = deletingLocations.Where(d => d.AccessType == (int)AccessType.AllHouse && d.OrgUserId == accessRight.OrgUserId).ToList();
            // houseAllHousesList was materialized on the line before this check, because
            // RemoveAllExceptCurrentChange edits deletingLocations inside the loop, and a lazy
            // query over it would throw once the list changed.
            if (deletingLocations.Exists(d => d.AccessType == (int)AccessType.AllHouse && d.OrgUserId == accessRight.OrgUserId))
            {
                foreach (var houseAllHouses in houseAllHousesList)
                {
                    var farmId = houseAllHouses.ContextId;
                    // Example: farm F stores houses H1, H2 and H3, and H2 is kept. The AllHouse
                    // entry for F becomes OneHouse entries for H1 and H3.
                    var list = writableDb.Db.Connection.Table<Location>().Where(x => x.FarmId == farmId).ToList();
                    RemoveAllExceptCurrentChange(deletingLocations, list, farmId, accessRight, houseAllHouses);
                }
            }
        }

        /// <summary>
        /// Buckets deleted rights into organization, farm and house lists. AllFarm entries share
        /// the farm list and AllHouse entries share the house list, which is why later filters
        /// must also match on AccessType. Unknown access types are silently ignored.
        /// </summary>
        private void GetDeletedLocations(IEnumerable<DataChanged> deletedAccessRight, out List<AccessRight> deletingOrganizations, out List<AccessRight> deletingFarms, out List<AccessRight> deletingLocations)
        {
            // All three lists are created before the loop, so callers get empty lists rather than
            // null when nothing was deleted.
            deletingOrganizations = new List<AccessRight>();
            deletingFarms = new List<AccessRight>();
            deletingLocations = new List<AccessRight>();

            foreach (var deleted in deletedAccessRight)
            {
                // Uses the as-cast. HandleAccessRightDataChanged has already hard-cast every
                // object to AccessRight, so a null cannot arise from a wrong type here.
                var accessRight = deleted.Object as AccessRight;

                switch ((AccessType)accessRight.AccessType)
                {
                    case AccessType.OneOrganization:
                        deletingOrganizations.Add(accessRight);
                        break;

                    // For AllFarm, ContextId holds an organization id, since DeleteAllFarms
                    // matches it against Farm.OrgId.
                    case AccessType.AllFarm:
                        deletingFarms.Add(accessRight);
                        break;

                    case AccessType.OneFarm:
                        deletingFarms.Add(accessRight);
                        break;

                    // For AllHouse, ContextId holds a farm id, since DeleteAllHouses matches it
                    // against Location.FarmId.
                    case AccessType.AllHouse:
                        deletingLocations.Add(accessRight);
                        break;

                    case AccessType.OneHouse:
                        deletingLocations.Add(accessRight);
                        break;
                }
            }
        }

        /// <summary>
        /// Deletes each queued target by access type. Organization, farm and house removals delete
        /// rows in both databases where the table exists. AllFarm and AllHouse delete only from
        /// the main database. The potentialFarmReselect flag passed in is only ever raised here,
        /// never cleared. A reselect check runs once after all deletions, so it sees the final
        /// state.
        /// </summary>
        private void PerformDeleteLocations(DatabaseUnitOfWork writableDb, List<AccessRight> deletingList, bool potentialFarmReselect)
        {
            // Entries are processed in list order. An entry whose target was already deleted finds
            // no rows and reports an empty list.
            foreach (var accessRight in deletingList)
            {
                switch ((AccessType)accessRight.AccessType)
                {
                    case AccessType.OneOrganization:
                        // Only the Organization row is removed. Its farms are not touched in this
                        // branch.
                        DeleteOrganization(writableDb, accessRight.ContextId);
                        potentialFarmReselect = true;
                        break;

                    case AccessType.AllFarm:
                        DeleteAllFarms(writableDb, accessRight.ContextId);
                        potentialFarmReselect = true;
                        break;

                    case AccessType.OneFarm:
                        DeleteFarm(writableDb, accessRight.ContextId);
                        potentialFarmReselect = true;
                        break;

                    // House-level deletions never raise the reselect flag.
                    case AccessType.AllHouse:
                        DeleteAllHouses(writableDb, accessRight.ContextId);
                        break;

                    case AccessType.OneHouse:
                        DeleteHouse(writableDb, accessRight.ContextId);
                        break;
                }
            }

            // The check runs at most once per call, after every queued deletion.
            if (potentialFarmReselect)
            {
                mAppService.CheckIsReselectFarmNeeded(writableDb);
            }
        }

        /// <summary>
        /// Removes every farm of the organization from both databases and announces them under
        /// farms. The filter expression is written to the debug log.
        /// </summary>
        private void DeleteAllFarms(DatabaseUnitOfWork writableDb, string organizationId)
        {
            // organizationId comes from an AllFarm entry's ContextId.
            Expression<Func<Farm, bool>> filter = (x) => x.OrgId == organizationId;
            // Rows are read before the delete so they can still be reported afterwards.
            var listToDelete = writableDb.Db.Connection.Table<Farm>().Where(filter).ToList();
            writableDb.Db.Connection.Table<Farm>().Delete(filter);
            global::MOB.Common.Util.D.LogD("ResourceDataDataIntegrity remove - {0}", filter);

            if (writableDb.MergedDb.Connection.HasTable(typeof(Farm).Name))
            {
                writableDb.MergedDb.Connection.Table<Farm>().Delete(filter);
            }

            var dataChangeds = new List<DataChanged>();
            foreach (var toDelete in listToDelete)
            {
                dataChangeds.Add(new DataChanged(toDelete, ChangesSubType.Delete));
            }
            // Reported under farms even when empty.
            mDataChangedNotifier.AddChanges("farms", dataChangeds);
        }

        /// <summary>
        /// Removes every house of the farm from both databases and announces them under
        /// locations.
        /// </summary>
        private void DeleteAllHouses(DatabaseUnitOfWork writableDb, string farmId)
        {
            // farmId comes from an AllHouse entry's ContextId.
            Expression<Func<Location, bool>> filter = (x) => x.FarmId == farmId;
            var listToDelete = writableDb.Db.Connection.Table<Location>().Where(filter).ToList();
            writableDb.Db.Connection.Table<Location>().Delete(filter);
            global::MOB.Common.Util.D.LogD("ResourceDataDataIntegrity remove - {0}", filter);

            if (writableDb.MergedDb.Connection.HasTable(typeof(Location).Name))
            {
                writableDb.MergedDb.Connection.Table<Location>().Delete(filter);
            }

            var dataChangeds = new List<DataChanged>();
            foreach (var toDelete in listToDelete)
            {
                dataChangeds.Add(new DataChanged(toDelete, ChangesSubType.Delete));
            }
            // Reported under locations even when empty.
            mDataChangedNotifier.AddChanges("locations", dataChangeds);
        }

        /// <summary>
        /// Matches on the organization's own Id. Its farms and users are left in place.
        /// </summary>
        private void DeleteOrganization(DatabaseUnitOfWork writableDb, string organizationId)
        {
            Expression<Func<Organization, bool>> filter = (x) => x.Id == organizationId;
            var listToDelete = writableDb.Db.Connection.Table<Organization>().Where(filter).ToList();
            writableDb.Db.Connection.Table<Organization>().Delete(filter);

            if (writableDb.MergedDb.Connection.HasTable(typeof(Organization).Name))
            {
                writableDb.MergedDb.Connection.Table<Organization>().Delete(filter);
            }
            
            var dataChangeds = new List<DataChanged>();
            foreach (var toDelete in listToDelete)
            {
                dataChangeds.Add(new DataChanged(toDelete, ChangesSubType.Delete));
            }
            // Reported under organizations, even when no row matched.
            mDataChangedNotifier.AddChanges("organizations", dataChangeds);
        }

        /// <summary>
        /// Matches on the farm's own Id. Rows keyed by that FarmId are not removed here.
        /// </summary>
        private void DeleteFarm(DatabaseUnitOfWork writableDb, string farmId)
        {
            Expression<Func<Farm, bool>> filter = (x) => x.Id == farmId;
            var listToDelete = writableDb.Db.Connection.Table<Farm>().Where(filter).ToList();
            writableDb.Db.Connection.Table<Farm>().Delete(filter);

            if (writableDb.MergedDb.Connection.HasTable(typeof(Farm).Name))
            {
                writableDb.MergedDb.Connection.Table<Farm>().Delete(filter);
            }

            var dataChangeds = new List<DataChanged>();
            foreach (var toDelete in listToDelete)
            {
                dataChangeds.Add(new DataChanged(toDelete, ChangesSubType.Delete));
            }
            mDataChangedNotifier.AddChanges("farms", dataChangeds);
        }

        /// <summary>
        /// Matches on the location's own Id. Rows keyed by that location are not removed here.
        /// </summary>
        private void DeleteHouse(DatabaseUnitOfWork writableDb, string locationId)
        {
            Expression<Func<Location, bool>> filter = (x) => x.Id == locationId;
            var listToDelete = writableDb.Db.Connection.Table<Location>().Where(filter).ToList();
            writableDb.Db.Connection.Table<Location>().Delete(filter);

            if (writableDb.MergedDb.Connection.HasTable(typeof(Location).Name))
            {
                writableDb.MergedDb.Connection.Table<Location>().Delete(filter);
            }

            var dataChangeds = new List<DataChanged>();
            foreach (var toDelete in listToDelete)
            {
                dataChangeds.Add(new DataChanged(toDelete, ChangesSubType.Delete));
            }
            mDataChangedNotifier.AddChanges("locations", dataChangeds);
        }

        /// <summary>
        /// Deletes the stored LastUpdateTimestamp row for one resource and context, leaving no
        /// timestamp for it. Only the main database is touched, and a missing row is a no-op.
        /// Example contexts: an empty string with farms, a farm id with curveprofiles, a house id
        /// with locations.
        /// </summary>
        private void ResetLastUpdatedTime(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            // The same helper builds the name used inline in HandleOrganizationUserMeDataChanged,
            // so both paths address the same row.
            string name = LastUpdateTimeHelper.GetName(contextId, resourceId);

            var existingInDb = writableDb.Db.Connection.Find<LastUpdateTimestamp>(name);
            if (existingInDb != null)
            {
                writableDb.Db.Connection.Delete(existingInDb);
            }
        }
    }
}
