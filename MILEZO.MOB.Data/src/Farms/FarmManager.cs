/*
 * Stores farms locally and exposes them as property lists scoped by organization. The
 * selected-organization methods forward to the base Create, Update and Delete overloads with the
 * organization read from application settings at call time, so the same operations can target
 * either the selected organization or an explicit one. GetPropertyList builds the ordered property
 * set for a farm and wires its lookup properties to the organization, organization-user, timezone
 * and country managers. DeleteAllByContext clears one organization's farms from both the plain and
 * the merged database.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Timezones;
using MOB.Common.DB;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Farms
{
    public class FarmManager : BaseLocalChangesModelManager<Farm>, ITypeObjectPropModelManager<Farm>, IOrgContextModelManager<Farm>
    {
        /// <summary>
        /// Source of the selected organization that the query and every ...BySelectedOrg method
        /// read at call time.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// The remaining managers and the helper are held only to be passed into the properties
        /// that GetPropertyList builds.
        /// </summary>
        private readonly OrganizationManager mOrganizationManager;
        private readonly OrganizationUserManager mOrganizationUserManager;
        private readonly TimezoneManager mTimezoneManager;
        private readonly CountryManager mCountryManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public FarmManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings, OrganizationManager organizationManager, OrganizationUserManager organizationUserManager, TimezoneManager timezoneManager, CountryManager countryManager, 
                            FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mOrganizationManager = organizationManager;
            mOrganizationUserManager = organizationUserManager;
            mTimezoneManager = timezoneManager;
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // Plugin and resource names identify this model to the shared base logic; ResourceType
            // is the same "farms" string that FarmApiManager passes to its base.
            PluginType = "MainCore";
            UiPluginType = "MainCore";

            ResourceType = "farms";
        }

        /// <summary>
        /// Returns an unexecuted query, so callers can add filters or ordering before it runs
        /// against the selected organization.
        /// </summary>
        public TableQuery<Farm> GetDataQueryBySelectedOrg(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).Where(x => x.OrgId == mAppSettings.SelectedOrganization);
        }

        /// <summary>
        /// Unlike the query variant, this takes an explicit organization and runs at once,
        /// returning an empty list when no farm matches.
        /// </summary>
        public List<Farm> GetDataForOrg(DatabaseUnitOfWork readableDb, string orgId)
        {
            return GetAllQuery(readableDb).Where(x => x.OrgId == orgId).ToList();
        }

        /// <summary>
        /// Each call builds new property instances, so callers never share property state; the
        /// order here is the order callers receive.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var propertyList = new List<IObjProperty>
            {
                new Farms.Property.IdProperty(),
                new Farms.Property.NameProperty(),
                new Farms.Property.FarmTypeProperty(),
                new Farms.Property.PriorityProperty(),
                new Farms.Property.OrganizationIdProperty(mOrganizationManager),
                new Farms.Property.TimezoneIdProperty(mTimezoneManager),
                new Farms.Property.CountryProperty(mCountryManager),
                new Farms.Property.StreetProperty(),
                new Farms.Property.CityProperty(),
                new Farms.Property.RegionProperty(),
                new Farms.Property.PostalCodeProperty(),
                new Farms.Property.RegisterId1Property(),
                new Farms.Property.RegisterId2Property(),
                new Farms.Property.WaterSourceProperty(),
                new Farms.Property.ContactPersonIdProperty(mOrganizationUserManager),
                new Farms.Property.CreatedTimeProperty(mFarmTimeZoneHelper),
                new Farms.Property.ModifiedTimeProperty(mFarmTimeZoneHelper)            
            };

            return propertyList;
        }

        /// <summary>
        /// The three Create overloads differ only in payload: a property list for one id, one
        /// model, or many models. Each returns whatever the base Create returns for the selected
        /// organization.
        /// </summary>
        public virtual MasterChangeInfo CreateBySelectedOrg(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedOrganization, objId, propertyList); 
        }

        public virtual MasterChangeInfo CreateBySelectedOrg(DatabaseUnitOfWork writableDb, Farm model)
        {
            return Create(writableDb, mAppSettings.SelectedOrganization, model);
        }

        public virtual MasterChangeInfo CreateBySelectedOrg(DatabaseUnitOfWork writableDb, List<Farm> models)
        {
            return Create(writableDb, mAppSettings.SelectedOrganization, models);
        }

        public virtual MasterChangeInfo UpdateBySelectedOrg(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedOrganization, objId, propertyList);
        }

        /// <summary>
        /// The single-id delete returns one change record; the list overload below returns the list
        /// produced by the base list delete.
        /// </summary>
        public virtual MasterChangeInfo DeleteBySelectedOrg(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedOrganization, objId);
        }

        public virtual List<MasterChangeInfo> DeleteBySelectedOrg(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedOrganization, objIdList);
        }

        /// <summary>
        /// Deletes from the plain database first, then from the merged one, and returns the sum of
        /// removed rows. For example, 3 farms in Db and 2 in MergedDb give 5, and a context with no
        /// farms gives 0.
        /// </summary>
        public virtual int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            int result = writableDb.Db.Connection.Table<Farm>()
                                 .Delete(x => x.OrgId == contextId);

            result += writableDb.MergedDb.Connection.Table<Farm>()
                                .Delete(x => x.OrgId == contextId);

            return result;
        }
    }
}
