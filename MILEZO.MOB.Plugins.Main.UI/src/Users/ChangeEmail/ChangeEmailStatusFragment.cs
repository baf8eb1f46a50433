/*
 * Shows the confirmation screen after an email change. The new address, passed through NewInstance
 * and kept across recreation, appears between fixed message strings. Done is forwarded to the
 * hosting context through IChangeEmailStatus. Back navigation is turned off, and the Done handler
 * is attached only while the fragment is resumed.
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
using AppResources = MILEZO.MOB.Core.Resources.Strings;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeEmail
{
    public class ChangeEmailStatusFragment : ActionBarFragment
    {
        /// <summary>
        /// The host implements this. OnAttach casts the context to it and OnDetach clears it, so
        /// Done does nothing without an attached host that implements it.
        /// </summary>
        public interface IChangeEmailStatus
        {
            void DoneClick();        
        }

        MilezoButton mBtnDone;

        IChangeEmailStatus mListener;
        /// <summary>
        /// Taken from saved state when there is one, otherwise from the arguments. The same
        /// "mNewEmail" key is used in NewInstance, OnSaveInstanceState and OnCreate.
        /// </summary>
        string mNewEmail;

        public static ChangeEmailStatusFragment NewInstance(string newEmail)
        {
            var fragment = new ChangeEmailStatusFragment();
            var bundle = new Bundle();
            bundle.PutString("mNewEmail", newEmail);

            fragment.Arguments = bundle;

            return fragment;
        }

        public override bool CanPrevious
        {
            get
            {
                // Always false, so this screen offers no step back to the password entry.
                return false;
            }
        }

        public override string ActionBarTitle
        {
            get
            {
                return MainStrings.ChangeEmail_Title;
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mNewEmail", mNewEmail);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null)
            {
                mNewEmail = savedInstanceState.GetString("mNewEmail");
            }
            else
            {
                mNewEmail = Arguments.GetString("mNewEmail");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            mListener = context as IChangeEmailStatus;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_changeemail_status, null);

            var lblTitle = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.changeemail_status_lbltitle);
            lblTitle.Text = MainStrings.ChangeEmail_YourEmailHasBeenChanged;

            var lblMessage1 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.changeemail_status_lblmessage1);
            var lblMessage2 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.changeemail_status_lblmessage2);
            var lblMessage3 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.changeemail_status_lblmessage3);

            lblMessage1.Text = MainStrings.ChangeEmail_JustSendAnEmail;
            // The new address fills the middle label, between the sent-email message and the
            // request to confirm.
            lblMessage2.Text = mNewEmail;
            lblMessage3.Text = MainStrings.ChangeEmail_ConfirmYourEmail;

            mBtnDone = view.FindViewById<MilezoButton>(Resource.Id.changeemail_status_btndone);
            // Done text comes from the app-wide strings, while the messages come from this
            // module's strings.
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

            // Attached on resume and removed on pause, so repeated resumes never leave more than
            // one subscription.
            mBtnDone.Click += HandleOnDoneButtonClicked;
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnDone.Click -= HandleOnDoneButtonClicked;

            // Closes the soft keyboard when leaving the screen.
            HideSoftKeyboard(View);
        }

        void HandleOnDoneButtonClicked(object sender, EventArgs e)
        {
            // Covers a tap that arrives after OnDetach has cleared the listener.
            if (mListener == null)
                return;

            mListener.DoneClick();
        }
    }
}
