/*
 * Shows a credit dialog with a title, four message lines and up to three buttons, built from an
 * AlertDialog with a custom layout. NewInstance stores the four message strings, the title and the
 * button labels in the fragment's arguments. OnCreate copies the messages into fields, from saved
 * state after recreation or from the arguments the first time, and OnSaveInstanceState writes them
 * back under the same keys. OnCreateDialog inflates the layout, looks up the views and fills them.
 * OnResume then sets the title and attaches the click handlers, and OnPause detaches them.
 */
using System;
using Android.OS;
using Android.App;
using Android.Widget;
using Android.Content;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using Button = MILEZO.MOB.UI.Widget.Button;

namespace MILEZO.MOB.Plugins.Assessments.UI.Questions
{
    internal class AssessmentCreditDialog : BaseDialogFragment
    {
        /// <summary>
        /// Bundle keys used both in the arguments and in the saved state, so a restored fragment
        /// reads its messages back under the same names.
        /// </summary>
        static readonly string PARAMS_MESSAGE1_TEXT = "Message1";
        static readonly string PARAMS_MESSAGE2_TEXT = "Message2";
        static readonly string PARAMS_MESSAGE3_TEXT = "Message3";
        static readonly string PARAMS_MESSAGE4_TEXT = "Message4";

        /// <summary>
        /// Message texts held for the fragment's lifetime; they are set in OnCreate before any view
        /// exists and copied into the text views by Initialize.
        /// </summary>
        string mMessage1Text;
        string mMessage2Text;
        string mMessage3Text;
        string mMessage4Text;

        TextView mTitleTextView;

        TextView mMessageTextView1;
        TextView mMessageTextView2;
        TextView mMessageTextView3;
        TextView mMessageTextView4;

        ImageView mImgTitle;

        Button mButton1;
        Button mButton2;
        Button mButton3;

        /// <summary>
        /// The four messages are fixed resource strings. The title and three label strings, the OK
        /// text and two empty strings, go to AppendArgument together with the bundle, and its
        /// result becomes the fragment's arguments.
        /// </summary>
        public static AssessmentCreditDialog NewInstance()
        {
            var dialogFragment = new AssessmentCreditDialog();
            var bundle = new Bundle();
            bundle.PutString(PARAMS_MESSAGE1_TEXT, AssessmentStrings.Credit_SourceTitle);
            bundle.PutString(PARAMS_MESSAGE2_TEXT, AssessmentStrings.Credit_SourceMessage);
            bundle.PutString(PARAMS_MESSAGE3_TEXT, AssessmentStrings.Credit_PhotoTitle);
            bundle.PutString(PARAMS_MESSAGE4_TEXT, AssessmentStrings.Credit_PhotoMessage);
            dialogFragment.Arguments = AppendArgument(bundle,
                                                      AssessmentStrings.Credit_Title,
                                                      Strings.App_OK,
                                                      string.Empty,
                                                      string.Empty);
            return dialogFragment;
        }

        /// <summary>
        /// Posts the title update to the UI thread and applies it only while the fragment is
        /// resumed, so the text view is not touched while the fragment is paused.
        /// </summary>
        protected void UpdateUiTitleText()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mTitleTextView.Text = GetTitle(Context);
                }
            });
        }

        #region Fragment override methods
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Saved state is read first because it holds the values the fragment had before
            // recreation. Arguments are read only on the first creation.
            if (savedInstanceState != null)
            {
                mMessage1Text = savedInstanceState.GetString(PARAMS_MESSAGE1_TEXT);
                mMessage2Text = savedInstanceState.GetString(PARAMS_MESSAGE2_TEXT);
                mMessage3Text = savedInstanceState.GetString(PARAMS_MESSAGE3_TEXT);
                mMessage4Text = savedInstanceState.GetString(PARAMS_MESSAGE4_TEXT);
            }
            else
            {
                mMessage1Text = Arguments.GetString(PARAMS_MESSAGE1_TEXT);
                mMessage2Text = Arguments.GetString(PARAMS_MESSAGE2_TEXT);
                mMessage3Text = Arguments.GetString(PARAMS_MESSAGE3_TEXT);
                mMessage4Text = Arguments.GetString(PARAMS_MESSAGE4_TEXT);
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // The base state is saved first, then the four messages, so OnCreate can restore them
            // when savedInstanceState is not null.
            base.OnSaveInstanceState(outState);
            outState.PutString(PARAMS_MESSAGE1_TEXT, mMessage1Text);
            outState.PutString(PARAMS_MESSAGE2_TEXT, mMessage2Text);
            outState.PutString(PARAMS_MESSAGE3_TEXT, mMessage3Text);
            outState.PutString(PARAMS_MESSAGE4_TEXT, mMessage4Text);
        }

        /// <summary>
        /// The dialog gets no title, message or buttons from the builder. All content comes from
        /// the inflated view, whose buttons are wired by hand in OnResume.
        /// </summary>
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity);

            // Get the layout inflater
            View view = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.dialog_credit, null);
            // Every view lookup must finish before Initialize runs, because Initialize
            // dereferences all of these fields.
            mImgTitle = view.FindViewById<ImageView>(Resource.Id.icon);
            mTitleTextView = view.FindViewById<TextView>(Resource.Id.alertTitle);

            mMessageTextView1 = view.FindViewById<TextView>(Resource.Id.message1);
            mMessageTextView2 = view.FindViewById<TextView>(Resource.Id.message2);
            mMessageTextView3 = view.FindViewById<TextView>(Resource.Id.message3);
            mMessageTextView4 = view.FindViewById<TextView>(Resource.Id.message4);

            mButton1 = view.FindViewById<Button>(Resource.Id.button1);
            mButton2 = view.FindViewById<Button>(Resource.Id.button2);
            mButton3 = view.FindViewById<Button>(Resource.Id.button3);
            Initialize();

            builder.SetView(view);
            // Create the AlertDialog
            return builder.Create();
        }

        /// <summary>
        /// Hides the title icon, copies the four messages into their text views and shows each
        /// button only when its label is set. A button counts as set when its text is not null or
        /// its resource id is not -1; otherwise it is removed from the layout with Gone.
        /// </summary>
        void Initialize()
        {
            mImgTitle.Visibility = ViewStates.Gone;

            mMessageTextView1.Text = mMessage1Text;
            mMessageTextView2.Text = mMessage2Text;
            mMessageTextView3.Text = mMessage3Text;
            mMessageTextView4.Text = mMessage4Text;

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
        /// The title is refreshed here rather than in OnCreateDialog. Handlers are attached on each
        /// resume and removed in OnPause, so they are attached only while the fragment is resumed.
        /// Without the matching removal, every resume would add another handler and a click would
        /// fire it more than once.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            UpdateUiTitleText();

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
        /// Raises the positive handler with the value 1, if anyone subscribed, and then dismisses
        /// the dialog. With no subscriber the click only closes it.
        /// </summary>
        void Button1_Click(object sender, EventArgs e)
        {
            PositiveButtonEventHandler?.Invoke(this, new DialogClickEventArgs(1));
            Dismiss();
        }

        /// <summary>
        /// Same pattern for the second button: the negative handler receives the value 2, then the
        /// dialog closes.
        /// </summary>
        void Button2_Click(object sender, EventArgs e)
        {
            NegativeButtonEventHandler?.Invoke(this, new DialogClickEventArgs(2));
            Dismiss();
        }

        /// <summary>
        /// The neutral handler receives the value 3, then the dialog closes.
        /// </summary>
        void Button3_Click(object sender, EventArgs e)
        {
            NeutralButtonEventHandler?.Invoke(this, new DialogClickEventArgs(3));
            Dismiss();
        }
        #endregion
    }
}
