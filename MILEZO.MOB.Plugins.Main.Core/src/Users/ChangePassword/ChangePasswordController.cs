/*
 * Handles the password-change screen. ChangePassword sends the old and new passwords to the server
 * and signs the user out on success. The two validators check strength and emptiness locally.
 * HasPendingChanges reads the local change table to report whether pending master changes exist.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Users.ChangePassword
{
  public class ChangePasswordController : CoreController
  {
    readonly UserApiManager mUserApiManager;
    readonly IMilezoAppService mAppService;
    readonly IDatabaseService mDbService;

    public ChangePasswordController(
      ITaskSchedulerProvider schedulerProvider,
      IDatabaseService dbService,
      IMilezoAppService appService,
      UserApiManager userApiManager) :
      base(schedulerProvider.MediumPriorityScheduler)
    {
      mUserApiManager = userApiManager;
      mAppService = appService;
      mDbService = dbService;
    }

    #region Action functions

    public Task<MilezoEventArgs> ChangePassword(string oldPassword, string newPassword)
    {
      return base.PerformTask(
        nameof(ChangePasswordController) + "." + nameof(ChangePassword),
        async ct =>
        {
          var data = new ChangePasswordData()
          {
            OldPassword = oldPassword,
            NewPassword = newPassword
          };

          var result = await mUserApiManager.ChangePassword(data, ct);
          // The sign-out result becomes the reply on success. On failure the server result is
          // passed back and the session is kept.
          return result.IsSuccess ?
            new MilezoEventArgs(await mAppService.SignOut()) :
            new MilezoEventArgs(result);
        });
    }

    /// <summary>
    /// The score is set on both outcomes, so callers get it even when validation returns an error.
    /// A weak password yields the error together with its lower score.
    /// </summary>
    public MilezoEventArgs<PasswordScore> ValidatePassword(string password)
    {
      var validator = new StrongPasswordValidator(PasswordScore.Strong);
      validator.Value = password;
      var error = validator.Validate();

      return error != null ?
        new MilezoEventArgs<PasswordScore>(error.ToModel()) { Data = validator.Score } :
        new MilezoEventArgs<PasswordScore> { Data = validator.Score };
    }

    /// <summary>
    /// Same validator as above, but only IsPasswordEmpty is evaluated, so no strength rule applies.
    /// </summary>
    public MilezoEventArgs ValidatePasswordIsEmpty(string password)
    {
      var validator = new StrongPasswordValidator(PasswordScore.Strong);
      validator.Value = password;

      var error = validator.IsPasswordEmpty();
      return error != null ?
        new MilezoEventArgs(error.ToModel()) :
        new MilezoEventArgs();
    }

    public bool HasPendingChanges()
    {
      using (var readableDb = mDbService.CreateReadable())
      {
        // Selects master change rows in the Pending status; the boolean argument is passed
        // straight to the query builder.
        var query = MasterChangeInfo.GetQueryForStatus(ChangesStatus.Pending, true);
        var changesForUserList = readableDb.Db.Connection.Query<MasterChangeInfo>(query)
          .OrderByDescending(p => p.CreatedTicks).ToList();

        // True as soon as at least one pending row exists; the ordering does not affect the count.
        return changesForUserList.Count > 0;
      }
    }
    #endregion
  }
}
