/*
 * Loads the current user for a profile-details screen and wraps it with first name, last name and
 * gender properties. It writes edited values back later. GetData resets gender to 0 and marks the
 * gender property dirty, so SetData counts it as changed. SetData writes only the dirty properties
 * inside a writable unit of work. SaveInstanceState and RestoreInstance round-trip the user
 * through a string and rebuild the wrapper with fresh properties.
 */
using System;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Users.Property;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Users.TellMeMore
{
    public class TellMeMoreController : CoreController
    {
        #region Variables / Properties

        public string Title { get => MainStrings.TellMeMore_Title; }

        private readonly IDatabaseService mDbService;
        private readonly MILEZOUserManager mUserManager;
        private readonly MainErrorHelper mErrorHelper;

        #endregion

        public TellMeMoreController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, 
            MILEZOUserManager userManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mUserManager = userManager;

            mErrorHelper = new MainErrorHelper();
        }

        #region Public Methods

        public Task<MilezoEventArgs<ModelData<User>>> GetData()
        {
            return PerformTask("TellMeMoreController.GetData", ct =>
            {
                User user = mUserManager.GetCurrentUser();
                // With no current user, an error result carrying UserProfileGetDataFailed is
                // returned instead of throwing.
                if (user is null)
                {
                    MobErrorInfo errInfo = mErrorHelper.GetMobErrorInfo(MainErrorCode.UserProfileGetDataFailed, MobErrorType.Error);
                    return PackageTaskError<ModelData<User>>(errInfo);
                }

                // Gender is overwritten on the in-memory user before the properties are built. The
                // screen therefore starts from 0 whatever was stored.
                user.Gender = 0;

                ModelData<User> data = new ModelData<User>()
                {
                    Model = user,
                };
                data.Properties = GetPropertiesWithData(user);
                data.SetDirty(GenderProperty.METADATA_ID);

                return PackageTaskResult(data);
            });
        }

        public Task<MilezoEventArgs> SetData(ModelData<User> data)
        {
            return PerformTask("TellMeMoreController.SetData", ct =>
            {
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    // Changes are keyed by the model's Id. If UpdateData throws, the using block
                    // disposes the unit of work without reaching Commit.
                    mUserManager.UpdateData(unitOfWork, data.Model.Id, data.GetDirtyProperties());
                    unitOfWork.Commit();
                    return Task.FromResult(new MilezoEventArgs());
                }
            });
        }

        /// <summary>
        /// Each call creates new property instances, so no property state is shared between GetData
        /// and RestoreInstance.
        /// </summary>
        private List<IObjProperty> GetPropertiesWithData(User obj)
        {
            List<BaseObjProperty<User>> properties = new List<BaseObjProperty<User>>()
            {
                new FirstNameProperty(),
                new LastNameProperty(),
                new GenderProperty()
            };

            foreach (BaseObjProperty<User> item in properties)
            {
                // Obj is assigned before Initialize so that initialization works against this
                // user.
                item.Obj = obj;
                item.Initialize();
            }

            // The list is cast to IObjProperty because ModelData.Properties holds that interface
            // type.
            return properties.Cast<IObjProperty>().ToList();
        }

        public string SaveInstanceState(User data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Unlike GetData, this marks nothing dirty and leaves gender as serialized. The restored
        /// wrapper reflects exactly the saved user.
        /// </summary>
        public ModelData<User> RestoreInstance(string value)
        {
            User obj = value.Deserialize<User>();

            ModelData<User> result = new ModelData<User>()
            {
                Model = obj,
            };
            result.Properties = GetPropertiesWithData(obj);

            return result;
        }

        #endregion
    }
}
