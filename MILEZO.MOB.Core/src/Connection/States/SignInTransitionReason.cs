/*
 * Transition reason of type ActionSignIn that carries credentials. ConnectingState reads Username
 * and Password for the sign-in call, and KeepSignedIn is stored alongside them.
 */
using MILEZO.MOB.Core.Connection.Transition;

namespace MILEZO.MOB.Core.Connection.States
{
    internal class SignInTransitionReason : BaseTransitionReason
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public bool KeepSignedIn { get; set; }

        public SignInTransitionReason(string username, string password, bool keepSignedIn) : base(TransitionReasonType.ActionSignIn)
        {
            Username = username;
            Password = password;
            KeepSignedIn = keepSignedIn;
        }
    }
}
