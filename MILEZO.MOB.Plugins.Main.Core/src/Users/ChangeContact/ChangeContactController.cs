/*
 * Edits the current user's phone and fax. GetData runs on the medium-priority scheduler, loads the
 * current user and pairs it with two bound properties. A missing user yields a null-object error
 * instead of data. SetData validates the edited model, writes only the dirty properties to the
 * local database in one writable unit of work and commits it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Users.Property;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Users.ChangeContact
{
  public class ChangeContactController : CoreController
  {
    readonly IDatabaseService mDbService;
    readonly MILEZOUserManager mUserManager;

    /// <summary>
    /// Screen title taken from the localized string resources.
    /// </summary>
    public string Title => MainStrings.ChangeContact_Title;

    public ChangeContactController(
      ITaskSchedulerProvider schedulerProvider,
      IDatabaseService dbService,
      MILEZOUserManager userManager) :
      base(schedulerProvider.MediumPriorityScheduler)
    {
      mDbService = dbService;
      mUserManager = userManager;
    }

    #region Action functions

    public Task<MilezoEventArgs<ModelData<User>>> GetData()
    {
      // The concatenated name identifies the task passed to PerformTask.
      return base.PerformTask(
        nameof(ChangeContactController) + "." + nameof(GetData),
        ct =>
        {
          var obj = mUserManager.GetCurrentUser();
          // With no signed-in user, the task returns the null-object error package rather than a
          // ModelData with a null model.
          if (obj == null)
            return base.PackageTaskNullObjError<ModelData<User>>();

          var data = new ModelData<User>()
          {
            Model = obj,
            Properties = GetPropertiesWithData(obj)
          };

          return base.PackageTaskResult(data);
        });
    }

    public List<IObjProperty> GetPropertiesWithData(User obj)
    {
      // Only the phone and fax properties are exposed, so only these two fields can become dirty
      // and be saved.
      var properties = new List<BaseObjProperty<User>>
      {
        new PhoneProperty(),
        new FaxProperty()
      };
      foreach (var property in properties)
      {
        property.Obj = obj;
        // Obj is set before Initialize so that each property loads its value from this user.
        property.Initialize();
      }

      return properties.Cast<IObjProperty>().ToList();
    }

    public Task<MilezoEventArgs> SetData(ModelData<User> data)
    {
      return base.PerformTask(
        nameof(ChangeContactController) + "." + nameof(SetData),
        ct =>
        {
          // When validation fails, the error is returned and nothing is written.
          var error = data.Validate();
          if (error != null)
          {
            return base.PackageTaskError(error);
          }

          // The writable unit of work is disposed when the using block ends, so Commit must run
          // inside it.
          using (var writableDb = mDbService.CreateWritable(true))
          {
            // Only the dirty properties are passed, so fields the user did not change are left
            // alone.
            mUserManager.UpdateData(writableDb, data.Model.Id, data.GetDirtyProperties());
            writableDb.Commit();

            return Task.FromResult(new MilezoEventArgs());
          }
        });
    }
    #endregion
  }
}
