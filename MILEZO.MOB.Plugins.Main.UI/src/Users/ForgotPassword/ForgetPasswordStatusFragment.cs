/*
 * Shows the result of a password-reset request. The email from NewInstance, restored from saved
 * state after recreation, appears between fixed messages, and the app name is inserted into the
 * instruction text. Done goes to the hosting context through IResetPasswordStatus. Back navigation
 * is turned off, and the Done handler is attached only while the fragment is resumed.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.UI.Widget;
using Android.Content;
using MILEZO.MOB.Common;
using AppResources = MILEZO.MOB.Core.Resources.Strings;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ForgotPassword
{
    public class ForgetPasswordStatusFragment : ActionBarFragment
    {
        /// <summary>
        /// The host implements this. OnAttach casts the context to it and OnDetach clears it, so
        /// Done does nothing once the fragment is detached.
        /// </summary>
        public interface IResetPasswordStatus
        {
            void DoneClick();        
        }

        MilezoButton mBtnDone;

        IResetPasswordStatus mListener;
        /// <summary>
        /// Taken from saved state when there is one, otherwise from the arguments. Each path uses
        /// the "mEmail" key, which must stay the same in all three places.
        /// </summary>
        string mEmail;

        public override bool CanPrevious
        {
            get
            {
                // Always false. ForgotPasswordActivity also sends the home button on this screen
                // to DoneClick.
                return false;
            }
        }

        public override string ActionBarTitle
        {
            get
            {
                return MainStrings.ForgotPassword_Title;
            }
        }

        public static ForgetPasswordStatusFragment NewInstance(string email)
        {
            var fragment = new ForgetPasswordStatusFragment();
            var bundle = new Bundle();
            bundle.PutString("mEmail", email);

            fragment.Arguments = bundle;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mEmail", mEmail);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null)
            {
                mEmail = savedInstanceState.GetString("mEmail");
            }
            else
            {
                mEmail = Arguments.GetString("mEmail");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            mListener = context as IResetPasswordStatus;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_forgotpassword_status, null);

            var lblTitle = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.forgotpassword_txt_title);
            lblTitle.Text = MainStrings.ForgotPassword_RequestedPasswordReset;

            var lblMessage1 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.forgotpassword_txt_message1);
            var lblMessage2 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.forgotpassword_txt_message2);
            var lblMessage3 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.forgotpassword_txt_message3);

            lblMessage1.Text = MainStrings.ForgotPassword_JustSendAnEmail;
            // The address the request was made for fills the middle label.
            lblMessage2.Text = mEmail;
            // The app name is substituted into the format placeholder of the instruction string.
            lblMessage3.Text = string.Format(MainStrings.ForgotPassword_FollowInstruction, AppConstants.APP_NAME);

            mBtnDone = view.FindViewById<MilezoButton>(Resource.Id.forgotpassword_btn_done);
            mBtnDone.Text = AppResources.App_Done;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();

            // This handler carries out the Done action. It is attached here and removed in
            // OnPause, so there is at most one subscription.
            mBtnDone.Click += HandleOnNextButtonClicked;
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnDone.Click -= HandleOnNextButtonClicked;

            // Closes the soft keyboard when leaving the screen.
            HideSoftKeyboard(View);
        }

        void HandleOnNextButtonClicked(object sender, EventArgs e)
        {
            // Covers a tap that arrives after OnDetach has cleared the listener.
            if (mListener == null)
                return;

            mListener.DoneClick();
        }
    }
}
