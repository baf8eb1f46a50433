/*
 * Shows a permission explanation dialog with a title, optional icon, description and up to two
 * buttons, and reports the pressed button to the target fragment. A caller builds it through one
 * of the NewInstance overloads, which pack everything into the arguments Bundle. OnCreate restores
 * type, permissions and description from saved state when present, otherwise from those arguments.
 * OnCreateDialog inflates the layout and sets button texts and accessibility descriptions.
 * OnResume fills title, icon and description and attaches click handlers, OnPause detaches them,
 * and each click notifies the listener and then dismisses the dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.UI.Permissions
{
    public class PermissionDialogFragment : BaseDialogFragment
    {
        /// <summary>
        /// Implemented by the target fragment; the positive method answers the first button and the
        /// negative the second, each called before the dialog dismisses itself.
        /// </summary>
        public interface IPermissionDialogListener
        {
            void PermissionDialogPositiveClick(PermissionDialogFragment dialog);
            void PermissionDialogNegativeClick(PermissionDialogFragment dialog);
        }

        /// <summary>
        /// Stored in the Bundle as its int value, so Continue is 0 and Setting is 1; the dialog
        /// only saves and restores it for the listener to read through Type.
        /// </summary>
        public enum PermissionDialogType
        {
            Continue, Setting
        }

        public static readonly string PARAMS_TYPE = "Type";
        public static readonly string PARAMS_REQUIRED_PERMISSIONS = "RequiredPermissions";
        public static readonly string PARAMS_DESCRIPTION_TEXT_RES_ID = "DescriptionTextId";
		public static readonly string PARAMS_DESCRIPTION_TEXT = "DescriptionText";

		/// <summary>
		/// Prefix for the buttons' accessibility descriptions; it is read only in OnCreateDialog,
		/// so it must be assigned before then, and it is not saved with the instance state.
		/// </summary>
		public string ContentDescriptionId { get; set; }

		private IPermissionDialogListener mListener;
        private MILEZO.MOB.UI.Widget.TextView mTitleTextView;
        private ImageView mImgTitle;
        private Android.Widget.TextView mDescriptionTextView;
        private MILEZO.MOB.UI.Widget.Button mButton1;
		private MILEZO.MOB.UI.Widget.Button mButton2;

		public PermissionDialogType Type { get; private set; }
        private string[] mRequiredPermissions;
        private int mDescriptionTextId;
		private string mDescriptionText;

		public string[] RequiredPermissions
        {
            get
            {
                return mRequiredPermissions;
            }
        }

        /// <summary>
        /// Posts the update to the UI thread and skips it when the fragment is not resumed, so a
        /// late call after pause touches no views.
        /// </summary>
        protected void UpdateUiTitleText()
        {
            RunOnUiThread(new Action(() =>
            {
                if (IsResumed)
                {
                    mTitleTextView.Text = GetTitle(Activity);
                }
            }));
        }

        protected virtual void UpdateUiTitleImageResource()
        {
            RunOnUiThread(new Action(() =>
            {
                if (IsResumed)
                {
                    // -1 means no icon, and the view is collapsed with Gone rather than left as
                    // empty space.
                    if (mTitleImageResource != -1)
                    {
                        mImgTitle.Visibility = ViewStates.Visible;
                        mImgTitle.SetImageResource(mTitleImageResource);
                    }
                    else
                    {
                        mImgTitle.Visibility = ViewStates.Gone;
                    }
                }
            }));
        }

        protected virtual void UpdateUiDescriptionText()
        {
            RunOnUiThread(new Action(() =>
            {
                if (IsResumed)
                {
                    mDescriptionTextView.Text = GetDescription(Activity);
                }
            }));
        }

        /// <summary>
        /// Writes the four keys OnCreate reads back; the description id is stored even when it is
        /// -1, so the no-id case survives a restore.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(PARAMS_TYPE, (int)Type);
            outState.PutStringArray(PARAMS_REQUIRED_PERMISSIONS, mRequiredPermissions);
            outState.PutInt(PARAMS_DESCRIPTION_TEXT_RES_ID, mDescriptionTextId);
            outState.PutString(PARAMS_DESCRIPTION_TEXT, mDescriptionText);
        }

        // parameter 사용하여 인스턴스 생성
        public static PermissionDialogFragment NewInstance(PermissionDialogType type, string[] requiredPermissions, int descriptionTextId, int titleTextId, int positiveButtonTextId, int negativeButtonTextId)
        {
            // Resource-id variant; it stores no description text, so OnCreate reads null and
            // GetDescription falls back to descriptionTextId.
            PermissionDialogFragment fragment = new PermissionDialogFragment();
            Bundle bundle = new Bundle();
            bundle.PutInt(PARAMS_TYPE, (int)type);
            bundle.PutStringArray(PARAMS_REQUIRED_PERMISSIONS, requiredPermissions);
            bundle.PutInt(PARAMS_TITLE_RES_ID, titleTextId);
            bundle.PutInt(PARAMS_POSITIVE_BUTTON_TEXT_RES_ID, positiveButtonTextId);
            bundle.PutInt(PARAMS_NEGATIVE_BUTTON_TEXT_RES_ID, negativeButtonTextId);
            bundle.PutInt(PARAMS_DESCRIPTION_TEXT_RES_ID, descriptionTextId);
            fragment.Arguments = bundle;
            return fragment;
        }

		// parameter 사용하여 인스턴스 생성
		public static PermissionDialogFragment NewInstance(PermissionDialogType type, string[] requiredPermissions, 
															string descriptionText, string titleText, 
															string positiveButtonText, string negativeButtonText)
		{
			// String variant; it stores no description id, so OnCreate's GetInt default of -1
			// applies and only descriptionText is used.
			PermissionDialogFragment fragment = new PermissionDialogFragment();
			Bundle bundle = new Bundle();
			bundle.PutInt(PARAMS_TYPE, (int)type);
			bundle.PutStringArray(PARAMS_REQUIRED_PERMISSIONS, requiredPermissions);
			bundle.PutString(PARAMS_TITLE, titleText);
			bundle.PutString(PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
			bundle.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);
			bundle.PutString(PARAMS_DESCRIPTION_TEXT, descriptionText);
			fragment.Arguments = bundle;
			return fragment;
		}

		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A fragment with no target leaves mListener null, which both click handlers check
            // before calling it.
            mListener = (IPermissionDialogListener)TargetFragment;
            if (savedInstanceState != null)
            {
                Type = (PermissionDialogType)savedInstanceState.GetInt(PARAMS_TYPE);
                mRequiredPermissions = savedInstanceState.GetStringArray(PARAMS_REQUIRED_PERMISSIONS);
                mDescriptionTextId = savedInstanceState.GetInt(PARAMS_DESCRIPTION_TEXT_RES_ID);
				mDescriptionText = savedInstanceState.GetString(PARAMS_DESCRIPTION_TEXT);
            }
            else
            {
                Type = (PermissionDialogType)Arguments.GetInt(PARAMS_TYPE);
                mRequiredPermissions = Arguments.GetStringArray(PARAMS_REQUIRED_PERMISSIONS);
                // The -1 default marks a missing id, which is the case whenever the string
                // overload of NewInstance built the fragment.
                mDescriptionTextId = Arguments.GetInt(PARAMS_DESCRIPTION_TEXT_RES_ID, -1);
                mDescriptionText = Arguments.GetString(PARAMS_DESCRIPTION_TEXT);
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            View view = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.dialog_permission, null, false);
            mImgTitle = view.FindViewById<ImageView>(Resource.Id.dialog_permission_icon);
            mTitleTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.dialog_permission_title);
            mDescriptionTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.dialog_permission_txt_description);
            mButton1 = view.FindViewById<MILEZO.MOB.UI.Widget.Button>(Resource.Id.dialog_permission_button1);
            mButton2 = view.FindViewById<MILEZO.MOB.UI.Widget.Button>(Resource.Id.dialog_permission_button2);

            InitializeValue();
            SetContentDescriptionId();

			builder.SetView(view);
			return builder.Create();
		}

        public override void OnResume()
        {
            base.OnResume();
            UpdateUiTitleText();
            UpdateUiTitleImageResource();
            UpdateUiDescriptionText();
            // Added on every resume and removed in OnPause, so each button holds one subscription
            // while resumed instead of one per past resume.
            mButton1.Click += Button1_Click;
            mButton2.Click += Button2_Click;
        }

        public override void OnPause()
        {
            base.OnPause();
            mButton1.Click -= Button1_Click;
            mButton2.Click -= Button2_Click;
        }

        private void InitializeValue()
        {
            // A button is shown when either a literal text or a resource id is present; null text
            // with id -1 hides it, which gives a one-button dialog when the negative text is
            // omitted.
            if (mPositiveButtonText != null || mPositiveButtonTextResId != -1)
            {
                mButton1.Text = GetPositiveText(Activity);
                mButton1.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton1.Visibility = ViewStates.Gone;
            }
            if (mNegativeButtonText != null || mNegativeButtonTextResId != -1)
            {
                mButton2.Text = GetNegativeText(Activity);
                mButton2.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton2.Visibility = ViewStates.Gone;
            }
        }

		public virtual string GetDescription(Context context)
		{
			// Literal text wins over the resource id: text "Allow location" is returned even if an
			// id is also set, and null text with id -1 returns null.
			if (mDescriptionText != null)
			{
				return mDescriptionText;
			}
			if (mDescriptionTextId == -1)
			{
				return null;
			}
			return context.GetString(mDescriptionTextId);
		}

		private void Button1_Click(object sender, EventArgs e)
        {
            if (mListener != null)
            {
                mListener.PermissionDialogPositiveClick(this);
            }
            // Dismiss runs whether or not a listener exists, so either button always closes the
            // dialog.
            Dismiss();
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            if (mListener != null)
            {
                mListener.PermissionDialogNegativeClick(this);
            }
            Dismiss();
        }

        private void SetContentDescriptionId()
        {
            // With ContentDescriptionId "permission" the buttons get "permission.ok" and
            // "permission.cancel"; if it is null, string.Format substitutes an empty string,
            // giving ".ok" and ".cancel".
            mButton1.ContentDescription = string.Format("{0}.{1}", ContentDescriptionId, "ok");
            mButton2.ContentDescription = string.Format("{0}.{1}", ContentDescriptionId, "cancel");
        }
    }
}
