/*
 * Drives sign-in. It checks the typed email and password locally, then hands the credentials to
 * the connection manager through the base PerformTask on the medium-priority scheduler. Initialize
 * subscribes to the manager's connection-state changes and re-raises them through
 * ConnectionStateChanged. Uninitialize detaches that handler, so the two should be called in
 * pairs.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Validator;
using MOB.Common.TaskAction;
using System;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Users.SignIn
{
    public class SignInController : CoreController
    {
        #region Variables / Properties

        private ConnectionManager mConnectionManager;

        #endregion

        #region Events

        /// <summary>
        /// Raised with the connection manager's own sender and arguments each time its state
        /// changes. This happens only while the controller is initialized.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> ConnectionStateChanged;

        #endregion

        public SignInController(ITaskSchedulerProvider schedulerProvider,
            ConnectionManager connectionManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mConnectionManager = connectionManager;
        }

        /// <summary>
        /// Calling this twice attaches the handler twice, and each state change is then forwarded
        /// twice.
        /// </summary>
        public void Initialize()
        {
            mConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
        }

        public void Uninitialize()
        {
            mConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
        }

        #region Public Methods

        /// <summary>
        /// The credentials and keep-signed-in flag are passed to Connect unchanged. The label names
        /// the task for PerformTask.
        /// </summary>
        public Task<MilezoEventArgs> SignIn(string email, string password, bool keepSignedIn)
        {
            return PerformTask("SignInController.SignIn", ct =>
            {
                return mConnectionManager.Connect(email, password, keepSignedIn);
            });
        }

        /// <summary>
        /// Validate returns null when the email passes. A non-null error is converted to a model
        /// and wrapped, and success gives argument data with no error.
        /// </summary>
        public MilezoEventArgs ValidateUserEmail(string email)
        {
            EmailValidator validator = new EmailValidator(false)
            {
                Value = email,
            };
            var errInfo = validator.Validate();
            if (errInfo != null)
            {
                return new MilezoEventArgs(errInfo.ToModel());
            }

            return new MilezoEventArgs();
        }

        /// <summary>
        /// Only IsPasswordEmpty is consulted, so strength rules of the validator are not applied at
        /// sign-in. An empty password yields the wrapped error.
        /// </summary>
        public MilezoEventArgs ValidatePassword(string password)
        {
            StrongPasswordValidator validator = new StrongPasswordValidator()
            {
                Value = password
            };
            var errInfo = validator.IsPasswordEmpty();
            if (errInfo != null)
            {
                return new MilezoEventArgs(errInfo.ToModel());
            }

            return new MilezoEventArgs();
        }

        #endregion

        #region Event Handlers

        private void ConnectionManager_ConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            ConnectionStateChanged?.Invoke(sender, e);
        }

        #endregion
    }
}
