/*
 * Registers a sync controller type for each resource id under the user, organisation, global farm
 * and farm scopes, and deletes the stored local rows for a resource id. The constructor makes only
 * registration calls into the base manager, passing controller types rather than instances.
 * DeleteResourceData matches the resource id to a case, resolves that kind's data manager from
 * mContainer and calls DeleteAll or DeleteAllByContext on the writable unit of work. It adds each
 * returned count to a running total. A resource id with no case label deletes nothing, so a new
 * kind also needs a case in that switch if its local data is to be cleared.
 */
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model.Table;
using SimpleInjector;
using MOB.Common.DB;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
    /// <summary>
    /// Registers every synced resource under its scope and wipes stored local data for each
    /// resource id.
    /// </summary>
    public class MainSyncChangesManager : BaseSyncChangesManager
    {
        /// <summary>
        /// A resource id may appear under more than one scope, as the curve profile kinds do under
        /// both global farm and farm, and each registration uses the same controller type.
        /// </summary>
        public MainSyncChangesManager(Container container) : base(container)
        {
            // Only the user-scope registrations pass true as the third argument; every other scope
            // passes false.
            AddUserResource("users/me", typeof(UserProfileSyncChangesController), true);
            // Each call pairs a resource id string with a controller type, and most of these
            // strings are also the case labels in DeleteResourceData.
            AddUserResource("accessrights", typeof(AccessRightSyncChangesController), true);
            AddUserResource("feedmanagement/suppliers", typeof(FMSupplierSyncChangesController), true);
            AddUserResource("organizations/users/me", typeof(OrganizationUserMeSyncChangesController), true);
            AddUserResource("organizations", typeof(OrganizationSyncChangesController), true);
            // FarmSyncChangesController forwards its context id to the farm api manager, while the
            // supplier, organisation and membership controllers above ignore it.
            AddUserResource("farms", typeof(FarmSyncChangesController), true);

            // The controllers in this group pass the context id on to their api managers, so the
            // organisation each one fetches for comes from that id.
            AddOrgResource("organizations/users", typeof(OrganizationUserSyncChangesController), false);
            AddOrgResource("roles/permissions/me", typeof(PermissionMeSyncChangesController), false);
            AddOrgResource("farms/members", typeof(FarmMemberSyncChangesController), false);

            // These eight curve kinds are registered again at farm scope below with the same
            // controller types, so a kind's global and farm rows are told apart only by the
            // context id given to the fetch and to DeleteAllByContext.
            AddGlobalFarmResource("curveprofiles", typeof(CurveProfileSyncChangesController), false);
            AddGlobalFarmResource("curveprofiles/feeds", typeof(CurveFeedSyncChangesController), false);
            AddGlobalFarmResource("curveprofiles/feedvalues", typeof(CurveFeedValueSyncChangesController), false);
            AddGlobalFarmResource("curveprofiles/watervalues", typeof(CurveWaterValueSyncChangesController), false);
            AddGlobalFarmResource("curveprofiles/climatevalues", typeof(CurveClimateValueSyncChangesController), false);
            AddGlobalFarmResource("curveprofiles/eggvalues", typeof(CurveEggValueSyncChangesController), false);
            AddGlobalFarmResource("curveprofiles/lightvalues", typeof(CurveLightValueSyncChangesController), false);
            AddGlobalFarmResource("curveprofiles/liveabilities", typeof(CurveLiveabilitySyncChangesController), false);

            // Locations, attachments and screen settings appear only at farm scope; the curve
            // kinds that follow repeat the global farm list in the same order.
            AddFarmResource("locations", typeof(LocationSyncChangesController), false);
            AddFarmResource("attachments", typeof(AttachmentSyncChangesController), false);
            AddFarmResource("settings/uis", typeof(UiSettingSyncChangesController), false);
            AddFarmResource("curveprofiles", typeof(CurveProfileSyncChangesController), false);
            AddFarmResource("curveprofiles/feeds", typeof(CurveFeedSyncChangesController), false);
            AddFarmResource("curveprofiles/feedvalues", typeof(CurveFeedValueSyncChangesController), false);
            AddFarmResource("curveprofiles/watervalues", typeof(CurveWaterValueSyncChangesController), false);
            AddFarmResource("curveprofiles/climatevalues", typeof(CurveClimateValueSyncChangesController), false);
            AddFarmResource("curveprofiles/eggvalues", typeof(CurveEggValueSyncChangesController), false);
            AddFarmResource("curveprofiles/lightvalues", typeof(CurveLightValueSyncChangesController), false);
            AddFarmResource("curveprofiles/liveabilities", typeof(CurveLiveabilitySyncChangesController), false);
        }

        /// <summary>
        /// Returns the total number of rows deleted; an unknown or null resource id deletes nothing
        /// and returns 0.
        /// </summary>
        protected override int DeleteResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            // ret starts at zero and each matched case adds to it; for example, if the primary
            // connection deletes 3 permission rows and the merged connection deletes 2, the method
            // returns 5.
            int ret = 0;
            if (resourceId != null)
            {
                // There is no default case, so registered ids without a label here, such as
                // "accessrights" and "feedmanagement/suppliers", fall through and leave ret at
                // zero.
                switch (resourceId)
                {
                    // This id does not match the "users/me" registration key, so that resource's
                    // data is wiped only when "users" is requested.
                    case "users":
                        // Managers are resolved only inside the matching case, so one call touches
                        // exactly one kind's manager.
                        var userManager = mContainer.GetInstance<Data.Users.MILEZOUserManager>();
                        // DeleteAll takes no context, so for these user-level kinds every stored
                        // row is removed whatever contextId holds.
                        ret += userManager.DeleteAll(writableDb);
                        break;

                    case "organizations/users":
                        var orgUserManager = mContainer.GetInstance<Data.OrganizationUsers.OrganizationUserManager>();
                        ret += orgUserManager.DeleteAll(writableDb);
                        break;

                    case "organizations/users/me":
                        var orgUserMeManager = mContainer.GetInstance<Data.OrganizationUsers.OrganizationUserMeManager>();
                        ret += orgUserMeManager.DeleteAll(writableDb);
                        break;

                    case "organizations":
                        var orgManager = mContainer.GetInstance<Data.Organizations.OrganizationManager>();
                        ret += orgManager.DeleteAll(writableDb);
                        break;

                    // An empty context wipes every farm, while a set context wipes only the farms
                    // in that context.
                    case "farms":
                        var farmManager = mContainer.GetInstance<Data.Farms.FarmManager>();
                        // For example, a null contextId takes the DeleteAll branch, while a farm
                        // context id takes DeleteAllByContext and leaves farms stored under other
                        // contexts in place.
                        if (string.IsNullOrEmpty(contextId))
                        {
                            ret += farmManager.DeleteAll(writableDb);
                        }
                        else
                        {
                            ret += farmManager.DeleteAllByContext(writableDb, contextId);
                        }
                        break;
                    case "farms/members":
                        var farmMemberManager = mContainer.GetInstance<Data.Farms.Members.FarmMemberManager>();
                        // Unlike the farms case, this ignores contextId and clears every stored
                        // farm member, although the kind is registered per organisation.
                        ret += farmMemberManager.DeleteAll(writableDb);
                        break;

                    // This case resolves no manager from the container; it calls DeleteAll typed
                    // by PermissionMe directly on the Db and MergedDb connections of the unit of
                    // work.
                    case "roles/permissions/me":
                            // Permissions are cleared in both the primary connection and the
                            // merged connection, and both counts are added to the total.
                            ret += writableDb.Db.Connection.DeleteAll<Data.Permissions.PermissionMe>();
                            ret += writableDb.MergedDb.Connection.DeleteAll<Data.Permissions.PermissionMe>();
                        break;

                    // The curve kinds and the farm-scoped kinds below always delete by context, so
                    // they never wipe data from another scope.
                    case "curveprofiles":
                        var curveProfileManager = mContainer.GetInstance<Data.CurveProfiles.CurveProfileManager>();
                        // This one case serves both the global farm and the farm registration of
                        // curveprofiles, and contextId is passed through unchanged to pick which
                        // rows go.
                        ret += curveProfileManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "curveprofiles/feeds":
                        // Each curve child kind below follows the same pattern as curveprofiles:
                        // resolve its manager, delete by context and add the count.
                        var curveFeedManager = mContainer.GetInstance<Data.CurveProfiles.Feeds.CurveFeedManager>();
                        ret += curveFeedManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "curveprofiles/feedvalues":
                        var curveFeedValueManager = mContainer.GetInstance<Data.CurveProfiles.FeedValues.CurveFeedValueManager>();
                        ret += curveFeedValueManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "curveprofiles/watervalues":
                        var curveWaterValueManager = mContainer.GetInstance<Data.CurveProfiles.WaterValues.CurveWaterValueManager>();
                        ret += curveWaterValueManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "curveprofiles/climatevalues":
                        var curveClimateValueManager = mContainer.GetInstance<Data.CurveProfiles.ClimateValues.CurveClimateValueManager>();
                        ret += curveClimateValueManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "curveprofiles/eggvalues":
                        var curveEggValueManager = mContainer.GetInstance<Data.CurveProfiles.EggValues.CurveEggValueManager>();
                        ret += curveEggValueManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "curveprofiles/lightvalues":
                        var curveLightValueManager = mContainer.GetInstance<Data.CurveProfiles.LightValues.CurveLightValueManager>();
                        ret += curveLightValueManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "curveprofiles/liveabilities":
                        var curveLiveabilityManager = mContainer.GetInstance<Data.CurveProfiles.Liveabilities.CurveLiveabilityManager>();
                        ret += curveLiveabilityManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "locations":
                        var locationManager = mContainer.GetInstance<Data.Locations.LocationManager>();
                        // Locations, attachments and screen settings are registered only at farm
                        // scope, so the contextId here is always the one that scope supplies.
                        ret += locationManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "attachments":
                        var attachmentManager = mContainer.GetInstance<Data.Attachments.AttachmentManager>();
                        ret += attachmentManager.DeleteAllByContext(writableDb, contextId);
                        break;

                    case "settings/uis":
                        var settingManager = mContainer.GetInstance<Data.Settings.UiSettingManager>();
                        ret += settingManager.DeleteAllByContext(writableDb, contextId);
                        break;
                }
            }

            // The total counts rows from whichever single case matched, with both connections
            // counted for permissions, and is zero for a null or unmatched id.
            return ret;
        }
    }
}
