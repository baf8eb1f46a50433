/*
 * Sends a forgot-password request after a local email check, and also exposes that check for
 * validating input directly. ForgotPassword wraps the email in request data and validates it. When
 * the email fails, an error result is returned without calling the API; otherwise the API
 * manager's task is returned as it is.
 */
using MILEZO.MOB.Api.Users;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Users.ForgotPassword
{
    public class ForgotPasswordController : CoreController
    {

        #region Fields
        private readonly Data.Users.UserApiManager mUserApiManager;
        #endregion

        #region Constructors
        public ForgotPasswordController(ITaskSchedulerProvider schedulerProvider, UserApiManager  userApiManager)
        : base(schedulerProvider.MediumPriorityScheduler)
        {
            mUserApiManager = userApiManager;
        }
        #endregion

        #region Public

        public Task<MilezoEventArgs> ForgotPassword(string email)
        {
            return PerformTask<MilezoEventArgs>("ForgotPasswordController.ForgotPassword", ct =>
            {
                ForgotPasswordRequestData param = new ForgotPasswordRequestData();
                param.Email = email;
                MobErrorInfo validatorInputError = ValidateUserInput(param);
                if (validatorInputError != null) {
                    return Task.FromResult<MilezoEventArgs>(new MilezoEventArgs(validatorInputError));
                }
                // The raw email string is passed to the API, not the request object built for
                // validation.
                return mUserApiManager.ForgotPassword(email, ct);
            });
        }
        #endregion
        #region Internal

        /// <summary>
        /// Same email check as ValidateUserInput, but packaged as event args for callers outside
        /// the controller.
        /// </summary>
        public MilezoEventArgs ValidateUserEmail(string email)
        {
            EmailValidator emailValidator = new EmailValidator(false)
            {
                Value = email
            };
            Shared.Core.Error.ErrorInfo error = emailValidator.Validate();

            if (error != null) {
                return new MilezoEventArgs(error.ToModel());
            }
            else {
                return new MilezoEventArgs();
            }
        }
        /// <summary>
        /// A null return means the email passed; ForgotPassword relies on this to decide whether to
        /// call the API.
        /// </summary>
        private MobErrorInfo ValidateUserInput(ForgotPasswordRequestData param)
        {
            EmailValidator emailValidator = new EmailValidator(false) {
                Value = param.Email
            };
            Shared.Core.Error.ErrorInfo error = emailValidator.Validate();

            if (error != null) {
                return error.ToModel();
            }
            else
                return null;
        }
        #endregion

    }
}
