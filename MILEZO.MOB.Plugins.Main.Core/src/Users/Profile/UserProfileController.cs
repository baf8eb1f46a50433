/*
 * Backs the user profile screen: it loads the current user with a shaped property list, saves
 * dirty properties, and applies the side effects of unit system and culture changes. GetData reads
 * inside a readable unit of work, while SetData writes inside a writable one and commits after the
 * app settings and locale have been updated. CanChangeEmail and CanChangePassword reject while any
 * sync change is still pending, using a count read in a separate readable unit of work. Screen
 * state round-trips through SaveInstanceState and RestoreInstance as a serialized ModelData.
 */
using MILEZO.MOB.Api.Users;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Users.Property;
using MILEZO.MOB.Error;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Users.Property;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Helper;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using PluginHost = MILEZO.MOB.Common.Plugins.PluginHost;

namespace MILEZO.MOB.Plugins.Main.Core.Users.Profile
{
    public class UserProfileController : CoreController
    {
        #region Fields
        private readonly IDatabaseService mDbService;
        private readonly IMilezoAppService mAppService;
        private readonly UserApiManager mUserApiManager;
        private readonly MILEZOUserManager mUserManager;
        private readonly PluginHost mPluginHost;
        private readonly ApplicationSettings mAppSettings; 
        private readonly MainErrorHelper mErrorHelper;
        #endregion


        #region Properties
        public string Title
        {
            get { return MainStrings.UserProfile_Title; }
        }
        #endregion


        #region Constructors

        public UserProfileController(ITaskSchedulerProvider schedulerProvider,
                                     IDatabaseService dbService,
                                     IMilezoAppService appService,
                                     UserApiManager userApiManager,
                                     MILEZOUserManager userManager,
                                     PluginHost pluginHost,
                                     ApplicationSettings appSettings)
                                    : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppService = appService;
            mUserApiManager = userApiManager;
            mUserManager = userManager;
            mPluginHost = pluginHost;
            mAppSettings = appSettings;
            mErrorHelper = new MainErrorHelper();
        }

        #endregion
        #region Public
        public Task<MilezoEventArgs<ModelData<User>>> GetData()
        {
            return PerformTask<MilezoEventArgs<ModelData<User>>>("UserProfileController.GetData", ct =>
            {
                // The readable unit of work stays open while the user is read and its properties
                // are built and initialized.
                using (mDbService.CreateReadable())
                {
                    User userObj = mUserManager.GetCurrentUser();
                    // With no current user, a UserProfileGetDataFailed error is packaged instead
                    // of model data.
                    if (userObj == null) {
                        MobErrorInfo mobError = mErrorHelper.GetMobErrorInfo(MainErrorCode.UserProfileGetDataFailed, MobErrorType.Error);
                        return PackageTaskError<ModelData<User>>(mobError);
                    }
                    ModelData<User> modelData = new ModelData<User>()
                    {
                        Model = userObj,
                        Properties = GetPropertiesWithData(userObj)
                    };

                    return PackageTaskResult(modelData);
                }
            });
        }

        public Task<MilezoEventArgs> SetData(ModelData<User> data)
        {
            return PerformTask<MilezoEventArgs>("UserProfileController.SetData", ct =>
            {
                using (DatabaseUnitOfWork uOW = mDbService.CreateWritable(true))
                {
                    List<IObjProperty> dirtyPropList = data.GetDirtyProperties();
                    mUserManager.UpdateData(uOW, data.Model.Id, data.GetDirtyProperties());

                    // When the unit system changed, its integer enum value is copied into the app
                    // settings, which are saved through the same unit of work's database.
                    IObjProperty unitSystemProperty = dirtyPropList.Find(p => p.Metadata.Id == UnitSystemProperty.METADATA_ID);
                    if (unitSystemProperty != null) {
                        // The cast assumes the property carrying this metadata id is an enum
                        // property over UnitSystem.
                        BaseTypeEnumObjProperty<User, Shared.Core.Units.UnitSystem> untiSysProp = unitSystemProperty as  BaseTypeEnumObjProperty<User, Shared.Core.Units.UnitSystem> ;
                        mAppSettings.UserUnitSystem = untiSysProp.SafeEnumIntValue;
                        mAppSettings.Update(uOW.Db);
                    }
                     
                    IObjProperty cultureProperty = dirtyPropList.Find(p => p.Metadata.Id == CultureProperty.METADATA_ID);
                    if (cultureProperty != null) {
                        // The locale is switched using the new culture value before Commit runs.
                        LocaleHelper.UpdateLocale(mPluginHost, cultureProperty.Value);
                    }
                    uOW.Commit();
                    return Task.FromResult<MilezoEventArgs>(new MilezoEventArgs());
                }
            });
        }

        public Task<MilezoEventArgs> SignOut()
        {
            // SignOut is not wrapped in PerformTask; the app service's task is returned directly.
            return mAppService.SignOut();
        }

        #endregion
        #region Internal
        /// <summary>
        /// The manager's initialized properties stay in the list, but every one except culture,
        /// unit system, subscription and gender is hidden. Four change-action properties are then
        /// inserted at the front.
        /// </summary>
        private List<IObjProperty> GetPropertiesWithData(User obj)
        {
            List<IObjProperty> prop = mUserManager.GetPropertyListAndInit(obj);

            foreach (IObjProperty p in prop) {
                if (p.Metadata.Id != CultureProperty.METADATA_ID
                    && p.Metadata.Id != UnitSystemProperty.METADATA_ID
                    && p.Metadata.Id != IsSubscribeProperty.METADATA_ID
                    && p.Metadata.Id != GenderProperty.METADATA_ID) {
                    p.Metadata.Visible = false;
                }
            }

            ChangeContactProperty contactProperty = new ChangeContactProperty()
            {
                Obj = obj
            };
            contactProperty.Initialize();
            // Because each action is inserted at index 0, the final order is email, password,
            // name, contact, followed by the manager's properties.
            prop.Insert(0, contactProperty);

            ChangeNameProperty nameProperty = new ChangeNameProperty()
            {
                Obj = obj
            };
            nameProperty.Initialize();
            prop.Insert(0, nameProperty);

            ChangePasswordProperty passwordProperty = new ChangePasswordProperty()
            {
                Obj = obj
            };
            // In demo mode, password and email changes are made read-only; this is set before
            // Initialize.
            passwordProperty.Metadata.ReadOnly = mAppSettings.IsDemo;
            passwordProperty.Initialize();
            prop.Insert(0, passwordProperty);

            ChangeEmailProperty emailProperty = new ChangeEmailProperty()
            {
                Obj = obj
            };
            emailProperty.Metadata.ReadOnly = mAppSettings.IsDemo;
            emailProperty.Initialize();
            prop.Insert(0, emailProperty);

            return prop;
        }

        public Task<MilezoEventArgs> CanChangeEmail()
        {
            return PerformTask<MilezoEventArgs>("UserProfileController.CanChangeEmail", ct =>
            {
                MilezoEventArgs args;
                // Any pending sync change (a count of 1 or more) yields an ALERT error; only a
                // count of 0 allows the change.
                if (GetUnsyncChangesCount() == 0)
                    args = new MilezoEventArgs();
                else
                    args = new MilezoEventArgs(new MainErrorHelper().GetMobErrorInfo(MainErrorCode.UserProfileUnsyncChangesError, MobErrorType.ALERT));
                return Task.FromResult<MilezoEventArgs>(args);
            });
        }

        public Task<MilezoEventArgs> CanChangePassword()
        {
            return PerformTask<MilezoEventArgs>("UserProfileController.CanChangePassword", ct =>
            {
                MilezoEventArgs args;
                if (GetUnsyncChangesCount() == 0)
                    args = new MilezoEventArgs();
                else
                    args = new MilezoEventArgs(new MainErrorHelper().GetMobErrorInfo(MainErrorCode.UserProfileUnsyncChangesError, MobErrorType.ALERT));
                return Task.FromResult<MilezoEventArgs>(args);
            });
        }
        /// <summary>
        /// Counts MasterChangeInfo rows whose Status equals ChangesStatus.Pending, in a readable
        /// unit of work opened for this call alone.
        /// </summary>
        private int GetUnsyncChangesCount()
        {
            using (DatabaseUnitOfWork uOW = mDbService.CreateReadable())
            {
                return uOW.Db.Connection.Table<Data.Sync.Model.Table.MasterChangeInfo>()
                            .Count(x => x.Status == (int)Data.Sync.Model.ChangesStatus.Pending);
            }
        }

        /// <summary>
        /// Pairs with RestoreInstance, which deserializes the same string back into
        /// ModelData&lt;User&gt;.
        /// </summary>
        public string SaveInstanceState(MILEZO.MOB.Data.Model.ModelData<MILEZO.MOB.Data.Users.User> data)
        {
            return data.Serialize();
        }

        public MILEZO.MOB.Data.Model.ModelData<MILEZO.MOB.Data.Users.User> RestoreInstance(string value)
        {
            return value.Deserialize<ModelData<User>>();
        }

        #endregion
    }
}
