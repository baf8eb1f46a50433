/*
 * Shows a dialog built from a custom layout with a title, a message and up to three buttons. Each
 * text can be given as a string or as a string resource id. NewInstance packs the message into the
 * argument bundle and passes the title and button texts to the base class's AppendArgument.
 * OnCreate reads the message back, while the base class reads the rest. OnCreateDialog inflates
 * the layout and sets button texts and visibility, OnResume fills the title and message and
 * attaches click handlers, and OnPause detaches them.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using Button = MILEZO.MOB.UI.Widget.Button;

namespace MILEZO.MOB.UI
{
    public class AlertDialogFragment : BaseDialogFragment
    {
        private static readonly string PARAMS_MESSAGE_TEXT_RES_ID = "MessageResId";
        private static readonly string PARAMS_MESSAGE_TEXT = "Message";

        /// <summary>
        /// String overload: only string keys are written, so OnCreate reads every resource id as -1
        /// and the getters use these strings; a null string marks that part as absent.
        /// </summary>
        public static AlertDialogFragment NewInstance(string message, string titleText, string positiveButtonText, string negativeButtonText, string neutralButtonText)
        {
            var frag = new AlertDialogFragment();

            var bundle = new Bundle();
            bundle.PutString(PARAMS_MESSAGE_TEXT, message);

            frag.Arguments = BaseDialogFragment.AppendArgument(bundle, titleText, positiveButtonText, negativeButtonText, neutralButtonText);

            return frag;
        }

        /// <summary>
        /// Resource-id overload: pass -1 for any part to omit it. No string keys are written, so
        /// strings read back as null and the ids decide. Example: NewInstance(msgId, titleId, okId,
        /// -1, -1) shows only the first button.
        /// </summary>
        public static AlertDialogFragment NewInstance(int messageTextId, int titleTextId, int positiveButtonTextId, int negativeButtonTextId, int neutralButtonTextId)
        {
            var frag = new AlertDialogFragment();

            var bundle = new Bundle();
            bundle.PutInt(PARAMS_MESSAGE_TEXT_RES_ID, messageTextId);

            frag.Arguments = BaseDialogFragment.AppendArgument(bundle, titleTextId, positiveButtonTextId, negativeButtonTextId, neutralButtonTextId);

            return frag;
        }

        private int mMessageTextResId;
        private string mMessageText;

        private TextView mTitleTextView;
        private TextView mMessageTextView;

        private ImageView mImgTitle;

        private Button mButton1;
        private Button mButton2;
        private Button mButton3;

        protected void UpdateUiTitleText()
        {
            // IsResumed is checked when the action executes, so an update posted from another
            // thread that arrives after OnPause leaves the view unchanged.
            RunOnUiThread(() =>
            {
                if (IsResumed == true)
                {
                    mTitleTextView.Text = GetTitle(Context);
                }
            });
        }

        protected virtual void UpdateUiMessage()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed == true)
                {
                    mMessageTextView.Text = GetMessage(Context);
                }
            });
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // After recreation the saved state is used instead of Arguments; both branches turn a
            // missing id into -1 and a missing string into null.
            if (savedInstanceState != null)
            {
                mMessageTextResId = savedInstanceState.GetInt(PARAMS_MESSAGE_TEXT_RES_ID, -1);
                mMessageText = savedInstanceState.GetString(PARAMS_MESSAGE_TEXT);
            }
            else
            {
                mMessageTextResId = Arguments.GetInt(PARAMS_MESSAGE_TEXT_RES_ID, -1);
                mMessageText = Arguments.GetString(PARAMS_MESSAGE_TEXT);
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(PARAMS_MESSAGE_TEXT_RES_ID, mMessageTextResId);
            outState.PutString(PARAMS_MESSAGE_TEXT, mMessageText);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity);
            // All views come from this layout rather than the builder's own title, message and
            // buttons, so later updates and click wiring depend on the fields looked up below.
            View customView = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.alert_dialog, null, false);

            mImgTitle = customView.FindViewById<ImageView>(Resource.Id.icon);
            mTitleTextView = customView.FindViewById<TextView>(Resource.Id.alertTitle);
            mMessageTextView = customView.FindViewById<TextView>(Resource.Id.alertmessage);

            mButton1 = customView.FindViewById<Button>(Resource.Id.button1);
            mButton2 = customView.FindViewById<Button>(Resource.Id.button2);
            mButton3 = customView.FindViewById<Button>(Resource.Id.button3);

            // Must run after the lookups above; it relies on the button fields filled by the base
            // OnCreate, which runs before OnCreateDialog in the fragment lifecycle.
            Initialize();

            builder.SetView(customView);
            return builder.Create();
        }

        private void Initialize()
        {
            // The title icon is hidden; mTitleImageResource is not applied by this dialog.
            mImgTitle.Visibility = ViewStates.Gone;

            // A button shows when either its string or its id is set, and only -1 counts as unset.
            // If the resource lookup throws, the button still shows, with null text.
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

            if (mNeutralButtonText != null || mNeutralButtonTextResId != -1)
            {
                mButton3.Text = GetNeutralText(Activity);
                mButton3.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton3.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Only forwards to the base, which raises Dismissed and then DismissedEventHandler.
        /// </summary>
        protected override void OnDismiss(DialogDismissEventArgs e)
        {
            base.OnDismiss(e);
        }

        public override void OnResume()
        {
            base.OnResume();

            UpdateUiTitleText();
            UpdateUiMessage();

            // Handlers are attached on each resume and removed in OnPause. Without the removal,
            // every resume would add another subscription, and one click would invoke the callback
            // and Dismiss several times.
            mButton1.Click += Button1_Click;
            mButton2.Click += Button2_Click;
            mButton3.Click += Button3_Click;
        }

        public override void OnPause()
        {
            base.OnPause();

            mButton1.Click -= Button1_Click;
            mButton2.Click -= Button2_Click;
            mButton3.Click -= Button3_Click;
        }

        /// <summary>
        /// A non-null string wins over the id; null results when neither is set or the lookup
        /// throws.
        /// </summary>
        private string GetMessage(Context context)
        {
            if (mMessageText != null)
            {
                return mMessageText;
            }
            else if (mMessageTextResId != -1)
            {
                try
                {
                    return context.GetString(mMessageTextResId);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// The number in the args identifies the button: 1 positive, 2 negative, 3 neutral. Dismiss
        /// goes through the base override, which defers the dismiss while no Activity is attached.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            PositiveButtonEventHandler?.Invoke(this, new DialogClickEventArgs(1));
            
            Dismiss();
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            NegativeButtonEventHandler?.Invoke(this, new DialogClickEventArgs(2));

            Dismiss();
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            NeutralButtonEventHandler?.Invoke(this, new DialogClickEventArgs(3));

            Dismiss();
        }
    }
}
