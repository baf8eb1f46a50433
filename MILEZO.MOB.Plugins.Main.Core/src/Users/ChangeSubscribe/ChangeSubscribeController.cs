/*
 * Loads the current user together with a subscription property for display, and saves changed
 * properties back through the user manager. GetData runs CreateResult through PerformTask on the
 * medium-priority scheduler. CreateResult either copies a generic null-object error into the
 * result when no current user exists, or bundles the user with properties bound to it. SetData
 * narrows the caller's property list to the entries whose metadata id is listed as dirty, then
 * writes them in one writable unit of work that is committed before the success result is
 * returned.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Users.Property;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Main.Core.Users.ChangeSubscribe
{
    public class ChangeSubscribeController : CoreController
    {

        #region Fields

        private readonly IDatabaseService mDbService;
        private readonly MILEZOUserManager mUserManager;
        #endregion

        #region Properties
        public string Title
        {
            get { return MainStrings.ChangeSubscribe_Title; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Every PerformTask call in this controller runs on the provider's medium-priority
        /// scheduler, which is passed to the base class here.
        /// </summary>
        public ChangeSubscribeController(ITaskSchedulerProvider schedulerProvider,
                                     IDatabaseService dbService,
                                     MILEZOUserManager userManager)
                                    : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mUserManager = userManager;
        }

        #endregion

        #region Public
        public Task<MilezoEventArgs<ModelData<User>>> GetData()
        {
            return PerformTask<MilezoEventArgs<ModelData<User>>>("ChangeSubscribeController.GetData", ct =>
            {
                // CreateResult is synchronous, so its value is wrapped in a completed task while
                // the work itself still runs inside PerformTask.
                return Task.FromResult<MilezoEventArgs<ModelData<User>>>(CreateResult());
            });
        }
        public List<IObjProperty> GetPropertiesWithData(User obj)
        {
            // GetProperties creates new property instances on each call, so binding them to this
            // user does not affect lists handed out earlier.
            List<BaseObjProperty<User>> prop = GetProperties();
            foreach (BaseObjProperty<User> ele in prop) {
                // Each property gets its Obj before Initialize is called on it.
                ele.Obj = obj;
                ele.Initialize();
            }
            return prop.Cast<IObjProperty>().ToList();
        }

        public Task<MilezoEventArgs> SetData(ResourceData<User> resourceDataObj, List<BaseObjProperty<User>> properties)
        {
            return PerformTask<MilezoEventArgs>("ChangeSubscribeController.SetData", ct =>
            {
                using (DatabaseUnitOfWork uOW = mDbService.CreateWritable(true))
                {
                    // Only properties whose Metadata.Id appears in DirtyIdList are written; an
                    // empty dirty list sends an empty list to UpdateData, and duplicate ids in
                    // properties both pass the filter.
                    List<BaseObjProperty<User>> propertyList = properties.Where(p => resourceDataObj.DirtyIdList.Contains(p.Metadata.Id)).ToList();
                    mUserManager.UpdateData(uOW, resourceDataObj.Obj.Id, propertyList.Cast<IObjProperty>().ToList());
                    // Commit runs only after UpdateData returns; if UpdateData throws, the unit of
                    // work is disposed without reaching Commit.
                    uOW.Commit();
                    return Task.FromResult<MilezoEventArgs>(new MilezoEventArgs());
                }
            });
        }
        #endregion

        #region Internal
        private MilezoEventArgs<ModelData<User>> CreateResult()
        {
            User userObj = mUserManager.GetCurrentUser();
            MilezoEventArgs<ModelData<User>> args = new MilezoEventArgs<ModelData<User>>();

            // With no current user, only State and ErrData are taken from the null-object error
            // args, and Data stays unset.
            if (userObj == null)
            {
                MilezoEventArgs nullObjError = GetNullObjectExceptionArgs();
                args.State = nullObjError.State;
                args.ErrData = nullObjError.ErrData;
            }
            else
            {
                args.Data = new ModelData<User>()
                {
                    Model = userObj,
                    Properties = GetPropertiesWithData(userObj)
                };
            }
            return args;
        }
        /// <summary>
        /// The subscription flag is the only property this screen exposes.
        /// </summary>
        private List<BaseObjProperty<User>> GetProperties()
        {
            return new List<BaseObjProperty<User>>() {
                new IsSubscribeProperty()
            };
        }
        #endregion

    }
}
