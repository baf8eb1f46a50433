/*
 * Manages organizations stored locally with change tracking and describes them to the generic
 * property framework. The constructor tags the manager with its plugin, UI plugin and resource
 * type, and keeps the country manager and farm time-zone helper that three of the property
 * descriptors need. GetPropertyList builds a fresh set of descriptors on each call. The create,
 * update and delete methods forward to the base class, pass string.Empty as the leading argument,
 * and return the MasterChangeInfo the base produces.
 */
using System.Collections.Generic;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Organizations.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Plugins.Main.Organization;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Organizations
{
    public class OrganizationManager : BaseLocalChangesModelManager<Organization>, ITypeObjectPropModelManager<Organization>
    {
        private readonly CountryManager mCountryManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        public OrganizationManager(IDatabaseService dbService, ISyncService dataSyncService, CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // These are assigned after the base constructor has run, so code inside that
            // constructor cannot see them.
            this.PluginType = "MainCore";
            this.UiPluginType = "MainCore";
            this.ResourceType = "organizations";
        }

        #region Overrides of BaseModelManager

        public override List<IObjProperty> GetPropertyList()
        {
            // Thirteen descriptors, from id through created time. New instances are made on every
            // call, so two callers never share descriptor objects. Country needs the country
            // manager, and both time properties need the time-zone helper.
            return new List<IObjProperty>()
                {
                    new IdProperty(),
                    new NameProperty(),
                    new RegisterIdProperty(),
                    new StreetProperty(),
                    new CityProperty(),
                    new RegionProperty(),
                    new PostalCodeProperty(),
                    new CountryProperty(mCountryManager),
                    new PhoneProperty(),
                    new FaxProperty(),
                    new EmailProperty(),
                    new ModifiedTimeProperty(mFarmTimeZoneHelper),
                    new CreatedTimeProperty(mFarmTimeZoneHelper)
                };
        }

        #endregion

        #region Implementation of IObjModelManager

        /// <summary>
        /// Creates a record from a list of property values; objId gives the id of the record to
        /// create.
        /// </summary>
        public virtual MasterChangeInfo CreateData(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, string.Empty, objId, propertyList);
        }

        public virtual MasterChangeInfo CreateData(DatabaseUnitOfWork writableDb, Organization model)
        {
            return Create(writableDb, string.Empty, model);
        }

        /// <summary>
        /// Batch form of CreateData: the whole list goes to a single base Create call within the
        /// caller's database unit.
        /// </summary>
        public virtual MasterChangeInfo CreateDatas(DatabaseUnitOfWork writableDb, List<Organization> models)
        {
            return Create(writableDb, string.Empty, models);
        }

        /// <summary>
        /// Applies the given property values to the existing record with id objId, through the base
        /// Update.
        /// </summary>
        public virtual MasterChangeInfo UpdateData(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            return Update(writableDb, string.Empty, objId, propertyList);
        }

        public virtual MasterChangeInfo DeleteData(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, string.Empty, objId);
        }

        #endregion
    }
}
