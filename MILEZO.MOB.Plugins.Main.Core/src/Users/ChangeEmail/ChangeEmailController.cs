/*
 * Changes the signed-in user's email address on the server and offers validation helpers.
 * ChangeEmail sends the new address with the password. On success it signs the user out and wraps
 * the sign-out result; on failure it wraps the server result. ValidateEmail is a server check run
 * through the scheduler. The two ValidateClient methods run synchronously and locally.
 */
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Users.ChangeEmail
{
  public class ChangeEmailController : CoreController
  {
    readonly UserApiManager mUserApiManager;
    readonly IMilezoAppService mAppService;

    public ChangeEmailController(
      ITaskSchedulerProvider schedulerProvider,
      UserApiManager userApiManager,
      IMilezoAppService appService) :
      base(schedulerProvider.MediumPriorityScheduler)
    {
      mUserApiManager = userApiManager;
      mAppService = appService;
    }

    #region Action functions

    public Task<MilezoEventArgs> ChangeEmail(string newEmail, string password)
    {
      return base.PerformTask(
        nameof(ChangeEmailController) + "." + nameof(ChangeEmail),
        async ct =>
        {
          var data = new ChangeEmailData()
          {
            NewEmail = newEmail,
            Password = password
          };

          var result = await mUserApiManager.ChangeEmail(data, ct);
          // The app signs out only after a successful change; a failed request leaves the session
          // as it is.
          return result.IsSuccess ?
            new MilezoEventArgs(await mAppService.SignOut()) :
            new MilezoEventArgs(result);
        });
    }

    public Task<MilezoEventArgs> ValidateEmail(string email)
    {
      return base.PerformTask(
        nameof(ChangeEmailController) + "." + nameof(ValidateEmail),
        ct =>
        {
          // The API call's task is returned directly as the PerformTask result.
          return mUserApiManager.ValidateEmail(email, ct);
        });
    }

    public MilezoEventArgs ValidateClientEmailInput(string email)
    {
      // A local format check only; it makes no server call.
      var validator = new EmailValidator(false);
      validator.Value = email;
      var error = validator.Validate();

      // An empty event args object means the input passed the check.
      return error != null ?
        new MilezoEventArgs(error.ToModel()) :
        new MilezoEventArgs();
    }

    public MilezoEventArgs ValidateClientPasswordInput(string password)
    {
      // Only emptiness is checked here. The strength score passed to the constructor plays no part
      // in the result.
      var validator = new StrongPasswordValidator(PasswordScore.Strong);
      validator.Value = password;

      var error = validator.IsPasswordEmpty();
      return error != null ?
        new MilezoEventArgs(error.ToModel()) :
        new MilezoEventArgs();
    }
    #endregion
  }
}
