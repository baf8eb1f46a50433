/*
 * Static catalogue of permissions, with exactly one entry for each of the 20 PermissionCode
 * constants, built when the Permissions class is first used. Each entry pairs a code with a
 * localized description, a CanSet flag, the resource paths it covers and the access levels that
 * may be chosen for it. The list is ordered by hand, not by code: FINANCE (11000) comes right
 * after PAYMENT (10100), so code order cannot be assumed when walking it or searching it by
 * position.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Permission
{
    /// <summary>
    /// Only static data lives here; creating an instance gives access to nothing beyond the shared
    /// List field.
    /// </summary>
    public class Permissions
    {
        /// <summary>
        /// Descriptions are read from the Resource class once, while this initializer runs, so each
        /// Description keeps the string the property returned at that moment and is not fetched
        /// again when the list is read later. The first seven entries, ORGANIZATION through
        /// FARM_CREATION_DELETION including FINANCE, have CanSet false; from FARM_DETAIL onward
        /// every entry has CanSet true. Access choices differ: PAYMENT, FINANCE and LICENSE offer
        /// only NoAccess or ReadWrite, HISTORY only NoAccess or ReadOnly, and ORGANIZATION,
        /// USER_MANAGEMENT, ROLE_MANAGEMENT, FARM_CREATION_DELETION and FARM_DETAIL offer no
        /// NoAccess at all.
        /// </summary>
        public static List<IPermissionInfo> List = new List<IPermissionInfo>
        {
            // ORGANIZATION
            new PermissionInfo
            {
                // PAYMENT and LICENSE list no resource paths, the path farms appears under both
                // FARM_CREATION_DELETION and FARM_DETAIL, and locations/temperatures and
                // locations/humidities sit in the production daily input entry rather than under
                // HOUSE, so one path can belong to more than one code. The two production entries
                // use broiler description texts and broiler paths, and SILO covers both silos and
                // silolocations.
                Code = PermissionCode.ORGANIZATION,
                Description = Resources.Resource.PermissionOrg,
                CanSet = false,
                ResourceIds = new List<string>{"organizations"},
                Accesses = new List<AccessLevel>{AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // USER MANAGEMENT
            new PermissionInfo
            {
                Code = PermissionCode.USER_MANAGEMENT,
                Description = Resources.Resource.PermissionUserMgmt,
                CanSet = false,
                ResourceIds = new List<string>{"organizations/users"},
                Accesses = new List<AccessLevel>{AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // PAYMENT
            new PermissionInfo
            {
                Code = PermissionCode.PAYMENT,
                Description = Resources.Resource.PermissionPayment,
                CanSet = false,
                ResourceIds = new List<string>{},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadWrite},
            },
            // FINANCE
            new PermissionInfo
            {
                Code = PermissionCode.FINANCE,
                Description = Resources.Resource.PermissionFinance,
                CanSet = false,
                ResourceIds = new List<string>{
                    "invoices", 
                    "invoices/purchases", 
                    "invoices/infrastructures", 
                    "invoices/sales", 
                    "invoices/services"
                },
                Accesses = new List<AccessLevel>{
                    AccessLevel.NoAccess, 
                    AccessLevel.ReadWrite
                },
            },
            // LICENSE
            new PermissionInfo
            {
                Code = PermissionCode.LICENSE,
                Description = Resources.Resource.PermissionLicense,
                CanSet = false,
                ResourceIds = new List<string>{},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadWrite},
            },
            // ROLE MANAGEMENT
            new PermissionInfo
            {
                Code = PermissionCode.ROLE_MANAGEMENT,
                Description = Resources.Resource.PermissionRoleMgmt,
                CanSet = false,
                ResourceIds = new List<string>{"roles"},
                Accesses = new List<AccessLevel>{AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // FARM CREATION_DELETION
            new PermissionInfo
            {
                Code = PermissionCode.FARM_CREATION_DELETION,
                Description = Resources.Resource.PermissionFarmCreation,
                CanSet = false,
                ResourceIds = new List<string>{"farms"},
                Accesses = new List<AccessLevel>{AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // FARM DETAIL
            new PermissionInfo
            {
                Code = PermissionCode.FARM_DETAIL,
                Description = Resources.Resource.PermissionFarmDetail,
                CanSet = true,
                ResourceIds = new List<string>{"farms"},
                Accesses = new List<AccessLevel>{AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // FARM ACTIVITY
            new PermissionInfo
            {
                Code = PermissionCode.FARM_ACTIVITY,
                Description = Resources.Resource.PermissionFarmActivity,
                CanSet = true,
                ResourceIds = new List<string>{"farms/alarms", "farms/hardwareissues", "farms/powerfailures", "farms/visits", "farms/fulllogs"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // FARM MEMBER
            new PermissionInfo
            {
                Code = PermissionCode.FARM_MEMBER,
                Description = Resources.Resource.PermissionFarmMember,
                CanSet = true,
                ResourceIds = new List<string>{"farms/members"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // FARM REFERENCE
            new PermissionInfo
            {
                Code = PermissionCode.FARM_REFERENCE,
                Description = Resources.Resource.PermissionFarmRef,
                CanSet = true,
                ResourceIds = new List<string>{"masterdata/animalcatchers",
                    "masterdata/animalsuppliers",
                    "curveprofiles",
                    "curveprofiles/climatevalues",
                    "curveprofiles/eggvalues",
                    "curveprofiles/feeds",
                    "curveprofiles/feedvalues",
                    "curveprofiles/liveabilities",
                    "curveprofiles/watervalues",
                    "masterdata/components",
                    "masterdata/cleaningsubstances",
                    "masterdata/feedsuppliers",
                    "masterdata/medicaments",
                    "masterdata/vaccines",
                    "masterdata/veterinarians",
                    "masterdata/serviceproviders",
                    "masterdata/oils",
                    "masterdata/oilsuppliers",
                    "masterdata/pesticides",
                    "masterdata/gasservices",
                    "masterdata/powerservices",
                    "masterdata/waterservices",
                    "masterdata/disinfectants"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // ATTACHMENT
            new PermissionInfo
            {
                Code = PermissionCode.ATTACHMENT,
                Description = Resources.Resource.PermissionAttachment,
                CanSet = true,
                ResourceIds = new List<string>{"attachments"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // HISTORY
            new PermissionInfo
            {
                Code = PermissionCode.HISTORY,
                Description = Resources.Resource.PermissionHistory,
                CanSet = true,
                ResourceIds = new List<string>{"historylogs"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly},
            },
            // HOUSE
            new PermissionInfo
            {
                Code = PermissionCode.HOUSE,
                Description = Resources.Resource.PermissionHouse,
                CanSet = true,
                ResourceIds = new List<string>{"locations"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // HOUSE ACTIVITY
            new PermissionInfo
            {
                Code = PermissionCode.HOUSE_ACTIVITY,
                Description = Resources.Resource.PermissionHouseActivity,
                CanSet = true,
                ResourceIds = new List<string>{"locations/cleanings", "locations/cleaningdrinkingsystems", "locations/disinfections", "locations/pestcontrols", "locations/logs"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // SILO
            new PermissionInfo
            {
                Code = PermissionCode.SILO,
                Description = Resources.Resource.PermissionSilo,
                CanSet = true,
                ResourceIds = new List<string>{"silos", "silolocations"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // SILO ACTIVITY
            new PermissionInfo
            {
                Code = PermissionCode.SILO_ACTIVITY,
                Description = Resources.Resource.PermissionSiloActivity,
                CanSet = true,
                ResourceIds = new List<string>
                {
                    "silos/cleanings",
                    "silos/disinfections",
                    "silos/feeddeliveries",
                    "silos/filllevels",
                    "silos/maintenances",
                    "silos/logs"
                },
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // Production Detail Move-in Out
            new PermissionInfo
            {
                Code = PermissionCode.PRODUCTION_DETAIL_MOVE_IN_OUT,
                Description = Resources.Resource.PermissionBroilerMain,
                CanSet = true,
                ResourceIds = new List<string>
                {
                    "broiler/moveins",
                    "broiler/moveouts"
                },
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // Production Activity Input
            new PermissionInfo
            {
                Code = PermissionCode.PRODUCTION_ACTIVITY_DAILY_INPUT,
                Description = Resources.Resource.PermissionBroilerDailyActivity,
                CanSet = true,
                ResourceIds = new List<string>
                {
                    "broiler/deadbirds",
                    "broiler/weights",
                    "broiler/feedconsumptions",
                    "broiler/waterconsumptions",
                    "locations/temperatures",
                    "locations/humidities",
                    "broiler/notes",
                    "broiler/campylobacters",
                    "broiler/vaccinations",
                    "broiler/treatments",
                    "broiler/houseempties",
                    "broiler/logs"
                },
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            },
            // REMINDER
            new PermissionInfo
            {
                Code = PermissionCode.REMINDER,
                Description = Resources.Resource.PermissionBatchReminder,
                CanSet = true,
                ResourceIds = new List<string>{"batchreminders"},
                Accesses = new List<AccessLevel>{AccessLevel.NoAccess, AccessLevel.ReadOnly, AccessLevel.ReadWrite},
            }
        };
    }
}
