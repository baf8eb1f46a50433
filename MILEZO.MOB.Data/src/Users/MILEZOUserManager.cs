/*
 * Manages the signed-in user as a locally stored model that syncs as the users/me resource of the
 * MainCore plugin. The current user's id lives in application settings. SetCurrentUser writes it
 * through the caller's writable unit of work, and GetCurrentUser reads the matching row through a
 * readable one. Edits go through the base Update with a list of IObjProperty values, and
 * GetPropertyList defines which properties the model exposes.
 */
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Users.Property;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Languages;

namespace MILEZO.MOB.Data.Users
{
    public class MILEZOUserManager : BaseLocalChangesModelManager<User>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly LanguageManager mLanguageManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        public bool IsSignIn
        {
            get
            {
                // Signed-in state depends only on the stored refresh token being non-empty; the
                // user row is not consulted.
                return !string.IsNullOrEmpty(this.mAppSettings.RefreshToken);
            }
        }

        public MILEZOUserManager(ISyncService dataSyncService, 
                              IDatabaseService dbService, 
                              ApplicationSettings appSettings,
                              LanguageManager languageManager,
                              FarmTimeZoneHelper farmTimeZoneHelper)
			: base(dataSyncService, dbService)
		{
            this.mAppSettings = appSettings;
            this.mLanguageManager = languageManager;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;

            this.PluginType = "MainCore";
			this.UiPluginType = "MainCore";

            this.ResourceType = "users/me";
        }

        public User GetCurrentUser()
        {
            using (var readableDb = this.mDbService.CreateReadable())
            {
                var userId = this.mAppSettings.UserId;

                // When the stored id equals Guid.Empty's string form, null is returned without
                // reading the database.
                if(userId != Guid.Empty.ToString())
                {
                    return this.GetData(readableDb, userId);
                }

                return null;
            }
        }

        public void SetCurrentUser(DatabaseUnitOfWork writableDb, string userId)
        {
            this.mAppSettings.UserId = userId;
            // Persists the settings through the caller's database unit of work rather than opening
            // one here.
            this.mAppSettings.Update(writableDb.Db);
        }

        public MasterChangeInfo UpdateData(DatabaseUnitOfWork writableDb,
                                       string objId,
                                       List<IObjProperty> propertyList)
        {
            return this.Update(writableDb, null, objId, propertyList);
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A fresh list is built on each call; the culture property and the two time properties
            // receive the language manager and farm time-zone helper they depend on.
            return new List<IObjProperty>
            {
                new IdProperty(),
                new CultureProperty(mLanguageManager),
                new EmailProperty(),
                new FirstNameProperty(),
                new LastNameProperty(),
                new ProfileImagePathProperty(),
                new UnitSystemProperty(),
                new GenderProperty(),
                new PhoneProperty(),
                new FaxProperty(),
                new IsSubscribeProperty(),
                new VerifiedProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }
    }
}
