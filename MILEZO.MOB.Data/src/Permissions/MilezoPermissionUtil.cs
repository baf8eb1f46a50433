/*
 * Decides whether the signed-in user may use a named feature by turning the name into a numeric
 * code and a required access level, then checking the user's synced permission record for that
 * code. The static constructor fills the name-to-code table once. Initialize stores the settings
 * and registers one PermissionData instance for two change feeds. InitializePermissionData then
 * loads that instance's cached records. HasPermission reads the settings and that instance on
 * every call, so it depends on both Initialize calls, and after Uninitialize it has nothing to
 * read.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.Shared.Plugins.Main.Role.V1;
using MILEZO.Shared.Core.Permission;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.OrganizationUsers;

namespace MILEZO.MOB.Data.Permissions
{
    /// <summary>
    /// Maps permission names to a numeric code plus required access level and checks them against
    /// the current user's synced permission records. All state is static, so Initialize must run
    /// before any HasPermission call.
    /// </summary>
    public sealed class MilezoPermissionUtil
    {
        // Organization Permissions
        public static string READ_ORG = "milezo.permissions.read_organization";
        /// <summary>
        /// These fields are not readonly. The table keys are the values the fields held when the
        /// static constructor ran, so if a field is reassigned later, HasPermission looks up the
        /// new value and finds no entry.
        /// </summary>
        public static string WRITE_ORG = "milezo.permissions.write_organization";

        public static string READ_ORG_USER = "milezo.permissions.read_organization_user";
        public static string WRITE_ORG_USER = "milezo.permissions.write_organization_user";

        /// <summary>
        /// Payment has only a write name, so code 10100 appears in the table only at ReadWrite. It
        /// is scoped to the organization.
        /// </summary>
        public static string WRITE_PAYMENT = "milezo.permissions.write_payment";
        public static string READ_LICENSE = "milezo.permissions.read_license";
        public static string WRITE_LICENSE = "milezo.permissions.write_license";

        public static string READ_ROLE = "milezo.permissions.read_role_management";
        public static string WRITE_ROLE = "milezo.permissions.write_role_management";

        // Farm Permissions
        public static string READ_FARM = "milezo.permissions.read_farm";
        /// <summary>
        /// This name is the ReadWrite entry for code 10400, paired with READ_FARM. GetContextId
        /// scopes 10400 to the organization, not to a farm.
        /// </summary>
        public static string CREATE_DELETE_FARM = "milezo.permissions.create_delete_farm";
        /// <summary>
        /// EDIT_FARM has no entry in the table. HasPermission therefore returns false for it,
        /// except in demo mode or for user types 0 and 1. Any reference to it also raises an
        /// obsolete warning.
        /// </summary>
        [Obsolete]
        public static string EDIT_FARM = "milezo.permissions.edit_farm"; // deprecated

        public static string READ_FARM_ACTIVITY = "milezo.permissions.read_farm_activity";
        public static string WRITE_FARM_ACTIVITY = "milezo.permissions.write_farm_activity";

        public static string READ_FARM_MEMBER_MANAGEMENT = "milezo.permissions.read_member_management";
        public static string WRITE_FARM_MEMBER_MANAGEMENT = "milezo.permissions.write_member_management";

        public static string READ_MASTERDATA = "milezo.permissions.read_masterdata";
        public static string WRITE_MASTERDATA = "milezo.permissions.write_masterdata";

        public static string READ_ATTACHMENT = "milezo.permissions.read_attachment";
        public static string WRITE_ATTACHMENT = "milezo.permissions.write_attachment";

        /// <summary>
        /// History log has only a read name, at code 10700, and it is scoped to the selected farm.
        /// </summary>
        public static string READ_HISTORY_LOG = "milezo.permissions.read_history_log";

        #region location
        // Location Permissions
        public static string READ_LOCATION = "milezo.permissions.read_location";
        public static string WRITE_LOCATION = "milezo.permissions.write_location";

        public static string READ_LOCATION_ACTIVITY = "milezo.permissions.read_location_activity";
        public static string WRITE_LOCATION_ACTIVITY = "milezo.permissions.write_location_activity";
        #endregion

        #region broiler management
        // Broiler Management Permissions
        public static string READ_BROILER = "milezo.permissions.read_broiler";
        public static string WRITE_BROILER = "milezo.permissions.write_broiler";

        /// <summary>
        /// Move in and move out map to code 20000, the same as broiler, so one farm record for
        /// 20000 answers all three pairs.
        /// </summary>
        public static string READ_MOVE_IN = "milezo.permissions.read_move_in";
        public static string WRITE_MOVE_IN = "milezo.permissions.write_move_in";

        public static string READ_MOVE_OUT = "milezo.permissions.read_move_out";
        public static string WRITE_MOVE_OUT = "milezo.permissions.write_move_out";

        /// <summary>
        /// Broiler activity, daily input and note all map to code 20010 in the table, so they are
        /// granted or denied together.
        /// </summary>
        public static string READ_BROILER_ACTIVITY = "milezo.permissions.read_broiler_activity";
        public static string WRITE_BROILER_ACTIVITY = "milezo.permissions.write_broiler_activity";

        public static string READ_BROILER_DAILY_INPUT = "milezo.permissions.read_daily_input";
        public static string WRITE_BROILER_DAILY_INPUT = "milezo.permissions.write_daily_input";

        public static string READ_BROILER_NOTE = "milezo.permissions.read_note";
        public static string WRITE_BROILER_NOTE = "milezo.permissions.write_note";

        public static string READ_BATCH_REMINDER = "milezo.permissions.read_batch_reminder";
        public static string WRITE_BATCH_REMINDER = "milezo.permissions.write_batch_reminder";
        #endregion

        #region storages
        /// <summary>
        /// The silo codes 10900 and 10910 are not in GetContextId's list, so they are checked
        /// against the selected farm.
        /// </summary>
        public static string READ_SILO = "milezo.permissions.read_silo";
        public static string WRITE_SILO = "milezo.permissions.write_silo";

        public static string READ_SILO_ACTIVITY = "milezo.permissions.read_silo_activity";
        public static string WRITE_SILO_ACTIVITY = "milezo.permissions.write_silo_activity";
        #endregion
        /// <summary>
        /// Filled only by the static constructor and read only by HasPermission. Keys use the
        /// default string comparer, so lookups are exact and case-sensitive.
        /// </summary>
        private static Dictionary<string, RolePermission> sRolePermissionList;

        /// <summary>
        /// Set by Initialize and nulled by Uninitialize. HasPermission reads IsDemo, UserId,
        /// SelectedOrganization and SelectedFarm from it.
        /// </summary>
        private static ApplicationSettings sAppSettings;
        /// <summary>
        /// Kept so that Uninitialize can unregister from the same notifier that Initialize
        /// registered with.
        /// </summary>
        private static IDataChangedNotifier sDataChangedNotifier;
        /// <summary>
        /// This single instance serves two roles: it is the listener for both feeds and the source
        /// HasPermission queries for user and permission records.
        /// </summary>
        private static PermissionData sPermissionData;
        /// <summary>
        /// READ and WRITE variants of one feature share a code and differ only in AccessLevel.
        /// Several names also share one code (move in, move out and broiler all use 20000), so
        /// granting that code grants all of them together.
        /// </summary>
        static MilezoPermissionUtil() // Static constructor , trigger before first Method
        {
            #region Role
            // Dictionary.Add throws on a duplicate key, so every permission name may appear only
            // once or the type initializer fails.
            Dictionary<string, RolePermission> hash = new Dictionary<string, RolePermission>();
            hash.Add(READ_ORG, new RolePermission() { Code = 10000, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_ORG, new RolePermission() { Code = 10000, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_ORG_USER, new RolePermission() { Code = 10010, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_ORG_USER, new RolePermission() { Code = 10010, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(WRITE_PAYMENT, new RolePermission() { Code = 10100, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_LICENSE, new RolePermission() { Code = 10200, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_LICENSE, new RolePermission() { Code = 10200, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_ROLE, new RolePermission() { Code = 10300, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_ROLE, new RolePermission() { Code = 10300, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_FARM, new RolePermission() { Code = 10400, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(CREATE_DELETE_FARM, new RolePermission() { Code = 10400, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_FARM_ACTIVITY, new RolePermission() { Code = 10410, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_FARM_ACTIVITY, new RolePermission() { Code = 10410, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_FARM_MEMBER_MANAGEMENT, new RolePermission() { Code = 10420, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_FARM_MEMBER_MANAGEMENT, new RolePermission() { Code = 10420, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_LOCATION, new RolePermission() { Code = 10800, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_LOCATION, new RolePermission() { Code = 10800, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_LOCATION_ACTIVITY, new RolePermission() { Code = 10810, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_LOCATION_ACTIVITY, new RolePermission() { Code = 10810, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_SILO, new RolePermission() { Code = 10900, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_SILO, new RolePermission() { Code = 10900, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_SILO_ACTIVITY, new RolePermission() { Code = 10910, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_SILO_ACTIVITY, new RolePermission() { Code = 10910, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_MASTERDATA, new RolePermission() { Code = 10500, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_MASTERDATA, new RolePermission() { Code = 10500, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_ATTACHMENT, new RolePermission() { Code = 10600, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_ATTACHMENT, new RolePermission() { Code = 10600, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_HISTORY_LOG, new RolePermission() { Code = 10700, AccessLevel = AccessLevel.ReadOnly });

            // Trace: READ_MOVE_IN gives code 20000 at ReadOnly. It gets the farm context, so with
            // farm "f1" it looks up "f1_20000". That is the same record READ_BROILER checks.
            hash.Add(READ_BROILER, new RolePermission() { Code = 20000, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_BROILER, new RolePermission() { Code = 20000, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_MOVE_IN, new RolePermission() { Code = 20000, AccessLevel = AccessLevel.ReadOnly});
            hash.Add(WRITE_MOVE_IN, new RolePermission() { Code = 20000, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_MOVE_OUT, new RolePermission() { Code = 20000, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_MOVE_OUT, new RolePermission() { Code = 20000, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_BROILER_DAILY_INPUT, new RolePermission() { Code = 20010, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_BROILER_DAILY_INPUT, new RolePermission() { Code = 20010, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_BROILER_NOTE, new RolePermission() { Code = 20010, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_BROILER_NOTE, new RolePermission() { Code = 20010, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_BROILER_ACTIVITY, new RolePermission() { Code = 20010, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_BROILER_ACTIVITY, new RolePermission() { Code = 20010, AccessLevel = AccessLevel.ReadWrite });

            hash.Add(READ_BATCH_REMINDER, new RolePermission() { Code = 20100, AccessLevel = AccessLevel.ReadOnly });
            hash.Add(WRITE_BATCH_REMINDER, new RolePermission() { Code = 20100, AccessLevel = AccessLevel.ReadWrite });

            // The static field is assigned only after every Add has succeeded, so the table is
            // never seen half-filled.
            sRolePermissionList = hash;
            #endregion

        }

        /// <summary>
        /// Both resource ids must match the ones PermissionData.OnDataChanged switches on, or
        /// updates are silently ignored.
        /// </summary>
        public static void Initialize(IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataNotifier)
        {
            // The fields are stored before the registrations. If dataNotifier is null, the
            // exception comes at the first registration, after the settings have already been
            // stored.
            sAppSettings = appSettings;
            sDataChangedNotifier = dataNotifier;

            // Each call creates a new instance. Uninitialize unregisters whichever instance is
            // current when it runs.
            sPermissionData = new PermissionData(dbService);
            // Each resource id is a plain string, and Uninitialize must pass exactly the same two
            // strings to unregister.
            sDataChangedNotifier.RegisterDataUpdateListener("organizations/users/me", sPermissionData);
            sDataChangedNotifier.RegisterDataUpdateListener("roles/permissions/me", sPermissionData);
        }

        /// <summary>
        /// Uses the notifier before clearing it; calling this without a prior Initialize throws a
        /// NullReferenceException.
        /// </summary>
        public static void Uninitialize()
        {
            // The ids and the instance here must match what Initialize registered, or the listener
            // stays registered.
            sDataChangedNotifier.UnregisterDataUpdateListener("organizations/users/me", sPermissionData);
            sDataChangedNotifier.UnregisterDataUpdateListener("roles/permissions/me", sPermissionData);

            // Once these are null, HasPermission throws a NullReferenceException on
            // sAppSettings.IsDemo until Initialize runs again.
            sAppSettings = null;
            sDataChangedNotifier = null;
            sPermissionData = null;
        }

        /// <summary>
        /// Loads the cached lists from the database; until this runs HasPermission sees no records
        /// and denies non-owner users.
        /// </summary>
        public static void InitializePermissionData()
        {
            // Throws a NullReferenceException if Initialize has not run or Uninitialize has
            // cleared the field.
            sPermissionData.Initialize();
        }

        /// <summary>
        /// Only delegates to the instance. The listener registrations stay in place until
        /// Uninitialize is called.
        /// </summary>
        public static void UninitializePermissionData()
        {
            sPermissionData.Uninitialize();
        }

        /// <summary>
        /// Codes 10000 to 10400 are scoped to the organization and all others to the selected farm.
        /// A new organization-level code must be added to this list, or it will be looked up under
        /// the farm id.
        /// </summary>
        private static string GetContextId(string selectedOrganization, string selectedFarm, int permissionCode)
        {
            // Both switch branches assign contextId, so this starting value is always overwritten.
            // It equals the default branch.
            string contextId = selectedFarm;
            switch (permissionCode)
            {
                // Example: READ_ROLE (10300) is looked up under the organization id, while
                // READ_FARM_ACTIVITY (10410) is looked up under the farm id.
                case 10000:
                case 10010:
                case 10100:
                case 10200:
                case 10300:
                case 10400:
                    contextId = selectedOrganization; // organization
                    break;
                default:
                    contextId = selectedFarm; // farm
                    break;
            }

            return contextId;
        }

        /// <summary>
        /// Returns false for names missing from the table and for users without an organization
        /// user record in the selected organization.
        /// </summary>
        public static bool HasPermission(string permissionName)
        {
            // Demo mode is checked before any lookup, so it grants every name, including names
            // missing from the table, and touches no permission data.
            if (sAppSettings.IsDemo)
                return true;

            // The user record is found by user id within the selected organization. Switching
            // organization can change the user type found, or find no record at all.
            var userMe = sPermissionData.FindOrganizationUserMe(sAppSettings.UserId, sAppSettings.SelectedOrganization);
            if (userMe != null)
            {
                // User types 0 and 1 bypass role checks entirely and get every permission,
                // including unknown names.
                if (userMe.UserType == 1 ||
                    userMe.UserType == 0)
                    return true;

                // Unknown names give null here. A null permissionName makes ContainsKey throw an
                // ArgumentNullException instead.
                RolePermission rolePermission = sRolePermissionList.ContainsKey(permissionName)
                    ? sRolePermissionList[permissionName] : null;
                if (rolePermission != null)
                {
                    int code = rolePermission.Code;
                    var requireLevel = rolePermission.AccessLevel;

                    // The same code can resolve to different records as SelectedFarm changes. With
                    // no farm selected, farm-scoped codes use whatever SelectedFarm holds.
                    string contextId = GetContextId(sAppSettings.SelectedOrganization, sAppSettings.SelectedFarm, code);

                    // Builds the same id as PermissionMe.Id, e.g. context "abc" and code 10410
                    // give "abc_10410".
                    string permissionMeId = PermissionMe.CreateId(contextId, code.ToString());
                    PermissionMe permissionMe = sPermissionData.FindPermissionMe(permissionMeId);
                    // A missing record means the role holds no grant for this code in this
                    // context, and that counts as denial whatever level was required.
                    if (permissionMe == null) return false;

                    // Levels are compared numerically, so a higher stored level satisfies any
                    // lower requirement; a null stored AccessLevel makes the comparison false.
                    return permissionMe.AccessLevel >= (int)requireLevel;
                }
            }

            // This line is reached when no organization user record exists, or when the name is
            // not in the table and the user type is neither 0 nor 1.
            return false;
        }
    }
}
