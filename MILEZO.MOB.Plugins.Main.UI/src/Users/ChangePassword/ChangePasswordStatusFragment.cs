/*
 * Final screen of the password change, shown after a successful change: it displays the success
 * and re-login messages and a Done button. Done calls DoneClick on the host activity through
 * IChangePasswordStatus, and the host then leaves the flow. The fragment holds no state of its
 * own. The listener is set on attach and cleared on detach, and the click handler exists only
 * between OnResume and OnPause.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Users.SignIn;
using MILEZO.MOB.Plugins.Main.UI.Users.SignIn;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using Fragment = Android.Support.V4.App.Fragment;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangePassword
{
	public class ChangePasswordStatusFragment : ActionBarFragment
	{
		// =========================================================================
		// Inner Interface
		// =========================================================================
		public interface IChangePasswordStatus
		{
			/// <summary>
			/// Called when Done is pressed while a host is attached.
			/// </summary>
			void DoneClick();
		}

		// =========================================================================
		// Public Properties
		// =========================================================================
		public override bool CanPrevious
		{
			get
			{
				// Reports that this screen has no previous step.
				return false;
			}
		}

		public override string ActionBarTitle
		{
			get 
			{
				return MainStrings.ChangePassword_Title;	
			}
		}

		// =========================================================================
		// Private Variables
		// =========================================================================
		private MilezoButton mBtnDone;

		private IChangePasswordStatus mListener;

		// =========================================================================
		// Public Method
		// =========================================================================
		public static ChangePasswordStatusFragment NewInstance()
		{
			ChangePasswordStatusFragment fragment = new ChangePasswordStatusFragment();
			// The arguments are an empty bundle; nothing in this fragment reads them.
			Bundle args = new Bundle();
			fragment.Arguments = args;
			return fragment;
		}

		// =========================================================================
		// Public Override Method
		// =========================================================================
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		// =========================================================================
		// Android Page Navigation Logic
		// =========================================================================
		public override void OnAttach(Context context)
		{
			base.OnAttach(context);

			// Keep the container activity as listener when it implements
			// the callback interface.
			mListener = context as IChangePasswordStatus;
		}

		public override void OnDetach()
		{
			base.OnDetach();
			// Clearing the listener means a click arriving after detach does nothing instead of
			// calling into the old host.
			mListener = null;
		}

		// =========================================================================
		// Android Fragment View UI Life Cycle
		// =========================================================================
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Defines the xml file for the fragment
			View view = inflater.Inflate(Resource.Layout.fragment_changepassword_status, null);

			// Find UI references
			TextView lbl1 = view.FindViewById<TextView>(Resource.Id.changepassword_status_txt_message1);
			TextView lbl2 = view.FindViewById<TextView>(Resource.Id.changepassword_status_txt_message2);

			lbl1.Text = MainStrings.ChangePassword_ChangeSuccess;
			// The re-login text is a format string, and the app name fills its first argument.
			lbl2.Text = string.Format(MainStrings.ChangePassword_Relogin, MILEZO.MOB.Common.AppConstants.APP_NAME);

			this.mBtnDone = view.FindViewById<MilezoButton>(Resource.Id.changepassword_status_btn_done);
			mBtnDone.Text = Strings.App_Done;

			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public override void OnResume()
		{
			base.OnResume();

			// Paired with the removal in OnPause, so Done has one handler while the screen is
			// resumed.
			mBtnDone.Click += HandleOnDoneButtonClicked;
		}

		public override void OnPause()
		{
			base.OnPause();

			mBtnDone.Click -= HandleOnDoneButtonClicked;

			base.HideSoftKeyboard(this.View);
		}

		// =========================================================================
		// UI Event Handlers
		// =========================================================================
		private void HandleOnDoneButtonClicked(object sender, EventArgs e)
		{
			// Null when the host does not implement IChangePasswordStatus or after detach.
			if (mListener != null)
			{
				mListener.DoneClick();
			}
		}
	}
}
