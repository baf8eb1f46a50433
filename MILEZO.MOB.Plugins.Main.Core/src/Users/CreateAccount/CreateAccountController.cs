/*
 * Drives account creation: it checks the email and password locally, posts the new account through
 * the user API, and on success starts a sign-in through the connection manager. Connection state
 * changes from the connection manager are relayed through ConnectionStateChanged only while the
 * handler is attached, which happens between Initialize and Uninitialize, so those calls should be
 * paired. Separate synchronous validators serve live input checks on the client, while
 * ValidateEmail hands the check to the server through the API manager. The culture sent with a new
 * account comes from the current UI culture, mapped onto the supported language list.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Data.Language;
using MILEZO.Shared.Core.Validator;
using MOB.Common.TaskAction;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Users.CreateAccount
{
    public class CreateAccountController : CoreController
    {
        private readonly UserApiManager mUserApiManager;
        private readonly ConnectionManager mConnectionManager;
        private readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// Raised with the sender and args exactly as received from the connection manager.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> ConnectionStateChanged;
        public CreateAccountController(ITaskSchedulerProvider schedulerProvider,
                                        UserApiManager userApiManager,
                                        ConnectionManager connectionManager,
                                        ApplicationSettings appSettings)
        : base(schedulerProvider.MediumPriorityScheduler)
        {
            mUserApiManager = userApiManager;
            mConnectionManager = connectionManager;
            mAppSettings = appSettings;
        }

        /// <summary>
        /// Calling Initialize twice attaches the handler twice, so every change would be relayed
        /// twice until Uninitialize has been called the same number of times.
        /// </summary>
        public void Initialize() {
            mConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
        }
        public void Uninitialize()
        {
            mConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
        }
        public Task<MilezoEventArgs> CreateAccount(AddUserData param)
        {
            return PerformTask<MilezoEventArgs>("CreateAccountController.CreateAccount", async ct =>
            {
                // Email is checked first; when it fails, the method returns at once and the
                // password is never checked.
                EmailValidator emailValidator = new EmailValidator(false) {
                    Value = param.Email
                };
                Shared.Core.Error.ErrorInfo error = emailValidator.Validate();
                if (error != null) {
                    return new MilezoEventArgs(error.ToModel());
                }
                // The required strength passed to the validator is PasswordScore.Weak.
                StrongPasswordValidator strongPasswordValidator = new StrongPasswordValidator(PasswordScore.Weak) {
                    Value = param.Password
                };
                error = strongPasswordValidator.Validate();
                if (error != null) {
                    return new MilezoEventArgs(error.ToModel());
                }

                // Culture is written onto the caller's AddUserData object, so the caller sees the
                // change after the call.
                param.Culture = GetCulture();
                // The API post receives the task's cancellation token; local validation failures
                // return before any network call.
                MilezoEventArgs e = await mUserApiManager.Post(param, ct);
                if (e.IsSuccess)
                {
                    // The returned success reflects only the API post; the sign-in uses the stored
                    // KeepSignedIn setting, and its outcome is not part of this result.
                    SignIn(param.Email, param.Password, mAppSettings.KeepSignedIn);
                    return new MilezoEventArgs();
                }
                else
                {
                    // On failure, the API's own result is wrapped so its error reaches the caller.
                    return new MilezoEventArgs(e);
                }
            });
        }

        public Task<MilezoEventArgs> ValidateEmail(string email)
        {
            return PerformTask<MilezoEventArgs>("CreateAccountController.ValidateEmail", ct =>
            {
                // No local validation here; the API manager's task is returned directly.
                return mUserApiManager.ValidateEmail(email , ct);
            });
        }

        public MilezoEventArgs ValidateClientEmailInput(string email)
        {

            EmailValidator emailValidator = new EmailValidator(false){
                Value = email
            };
            Shared.Core.Error.ErrorInfo error = emailValidator.Validate();

            if (error != null)
            {
                return new MilezoEventArgs(error.ToModel());
            }
            else
            {
                return new MilezoEventArgs();
            }
        }

        /// <summary>
        /// The score is returned on both success and failure, so a strength indicator can be shown
        /// even for a rejected password.
        /// </summary>
        public MilezoEventArgs<PasswordScore> ValidateClientPasswordInput(string password)
        {

            StrongPasswordValidator strongPasswordValidator = new StrongPasswordValidator(PasswordScore.Weak);
            strongPasswordValidator.Value = password;
            Shared.Core.Error.ErrorInfo error = strongPasswordValidator.Validate();

            if (error != null)
            {
                return new MilezoEventArgs<PasswordScore>(error.ToModel()) {
                    Data = strongPasswordValidator.Score
                };
            }
            else
            {
                return new MilezoEventArgs<PasswordScore>()
                {
                    Data = strongPasswordValidator.Score
                };
            }

        }
        /// <summary>
        /// An exact match of the current culture name (for example "de-DE") against the ids in
        /// Languages.List is used as it is; otherwise the two-letter ISO language name ("de") goes
        /// through Languages.GetMappingCulture.
        /// </summary>
        private string GetCulture()
        {
            string culture = Languages.DEFAULT_CULTURE_ID;
            string deCulture = CultureInfo.CurrentCulture.ToString();

            if (Languages.List.Select(p => p.Id).Contains(deCulture)) {
                culture = deCulture;
            }
            else {
                culture = Languages.GetMappingCulture(CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
            }
            return culture ;
        }
        private void ConnectionManager_ConnectionStateChanged(object sender, StateChangedEventArgs e) {
            ConnectionStateChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// The value returned by Connect is discarded.
        /// </summary>
        private void SignIn(string email, string password, bool keepSignedIn) {
            mConnectionManager.Connect(email, password, keepSignedIn);
        }

    }
}
