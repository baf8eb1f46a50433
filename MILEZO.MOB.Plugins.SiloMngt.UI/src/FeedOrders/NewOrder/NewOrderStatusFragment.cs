/*
 * Shows the result screen after a feed order has been placed. The recipient email and supplier
 * name arrive through NewInstance arguments, or through the saved state when the fragment is
 * recreated. OnCreateView picks one of two message sets, depending on whether an email is present.
 * The Done button asks the hosting activity, through IOrderListener, to close the page, and going
 * back to the previous step is disabled.
 */
using System;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
    public class NewOrderStatusFragment : PropertyEditingFragment
    {
        public override bool CanPrevious
        {
            get
            {
                // Returns false, so the user cannot go back from the status screen to an earlier
                // order step.
                return false;
            }
        }

        public override string ActionBarTitle
        {
            get
            {
                return SiloMngtStrings.FeedOrder_OrderStatus;
            }
        }

        private MilezoButton mBtnDone;

        private IOrderListener mListener;

        private string mEmail;
        private string mSupplierName;

        /// <summary>
        /// The bundle keys written here must match the keys read in OnCreate and written in
        /// OnSaveInstanceState.
        /// </summary>
        public static NewOrderStatusFragment NewInstance(string email, string supplierName)
        {
            var fragment = new NewOrderStatusFragment();

            var bundle = new Android.OS.Bundle();
            bundle.PutString("mEmail", email);
            bundle.PutString("mSupplierName", supplierName);

            fragment.Arguments = bundle;

            return fragment;
        }

        public override void OnSaveInstanceState(Android.OS.Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mEmail", mEmail);
            outState.PutString("mSupplierName", mSupplierName);
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // On recreation, the saved state takes precedence over the original arguments.
            if (savedInstanceState != null)
            {
                mEmail = savedInstanceState.GetString("mEmail");
                mSupplierName = savedInstanceState.GetString("mSupplierName");
            }
            else
            {
                mEmail = Arguments.GetString("mEmail");
                mSupplierName = Arguments.GetString("mSupplierName");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);

            // If the host activity does not implement IOrderListener, this stays null and Done
            // does nothing.
            mListener = context as IOrderListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_neworder_status, null);

            var lblTitle = view.FindViewById<TextView>(Resource.Id.neworder_status_lbl_title);
            var lblMessage1 = view.FindViewById<TextView>(Resource.Id.neworder_status_lbl_message1);
            var lblMessage2 = view.FindViewById<TextView>(Resource.Id.neworder_status_lbl_message2);
            var lblMessage3 = view.FindViewById<TextView>(Resource.Id.neworder_status_lbl_message3);

            lblTitle.Text = SiloMngtStrings.FeedOrder_Status_Title;

            // A null or empty email selects the API-order messages, which name the supplier and
            // hide the third label. Otherwise the email-based messages are shown and the third
            // label is made visible again.
            if (String.IsNullOrEmpty(mEmail))
            {
                lblMessage1.Text = String.Format(SiloMngtStrings.FeedOrder_OrderViaAPI_Status_Message1, mSupplierName);
                lblMessage2.Text = SiloMngtStrings.FeedOrder_OrderViaAPI_Status_Message2;
                lblMessage3.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                lblMessage1.Text = String.Format(SiloMngtStrings.FeedOrder_Status_Message1, mEmail);
                lblMessage2.Text = String.Format(SiloMngtStrings.FeedOrder_Status_Message2, AppConstants.APP_NAME);
                lblMessage3.Visibility = Android.Views.ViewStates.Visible;
                lblMessage3.Text = SiloMngtStrings.FeedOrder_Status_Message3;
            }

            // The button must be found here, before OnResume, because OnResume subscribes to its
            // Click event.
            mBtnDone = view.FindViewById<MilezoButton>(Resource.Id.neworder_status_btn_done);
            mBtnDone.Text = Strings.App_Done;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        #region Event Handlers

        public override void OnResume()
        {
            base.OnResume();

            // The handler is added in OnResume and removed in OnPause, so the button has exactly
            // one subscription while the fragment is resumed.
            mBtnDone.Click += BtnDone_Click;
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnDone.Click -= BtnDone_Click;

            // Any soft keyboard still open is hidden when the fragment leaves the foreground.
            HideSoftKeyboard(View);
        }

        void BtnDone_Click(object sender, EventArgs e)
        {
            mListener?.ClosePage();
        }

        #endregion
    }
}
