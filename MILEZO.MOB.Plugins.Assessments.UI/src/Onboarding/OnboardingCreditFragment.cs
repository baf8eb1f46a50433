/*
 * Shows the credits page at the start of onboarding: a white-tinted logo, a title, four message
 * lines and a next button, with all texts taken from AssessmentStrings. The hosting context is
 * captured as the listener while the fragment is attached. The button's click handler is wired
 * only between resume and pause. A tap is therefore forwarded to the host's NextClick only while
 * the fragment is active and its host implements IOnboardingCreditListener.
 */
using Android.OS;
using Android.Views;
using MILEZO.MOB.UI;
using ImageView = Android.Widget.ImageView;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using Android.Content;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using Android.Graphics;
using Android.Support.V4.Content;

namespace MILEZO.MOB.Plugins.Assessments.UI.Onboarding
{
    public class OnboardingCreditFragment: BaseFragment
    {
        /// <summary>
        /// Implemented by the host activity; the fragment finds it by casting the context it is
        /// attached to.
        /// </summary>
        public interface IOnboardingCreditListener
        {
            void NextClick(object sender, System.EventArgs e);
        }

        ImageView mImgLogo;
        TextView mTxtTitle;
        TextView mTxtMessage1;
        TextView mTxtMessage2;
        TextView mTxtMessage3;
        TextView mTxtMessage4;
        TextView mBtnNext;

        private IOnboardingCreditListener mListener;

        #region Static
        /// <summary>
        /// Takes no arguments, so there is no bundle state for recreation to carry over.
        /// </summary>
        internal static OnboardingCreditFragment NewInstance()
        {
            OnboardingCreditFragment fragment = new OnboardingCreditFragment();
            return fragment;
        }

        #endregion Static

        #region BaseFragment Event

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The container is passed for layout parameters only; with attachToRoot false, the
            // fragment manager adds the returned view itself.
            View view = inflater.Inflate(MILEZO.MOB.Plugins.Assessments.UI.Resource.Layout.fragment_assessment_onboarding_credit, container, false);

            mImgLogo = view.FindViewById<ImageView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.onboardingcredit_logo);
            mTxtTitle = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.onboardingcredit_title);
            mTxtMessage1 = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.onboardingcredit_message1);
            mTxtMessage2 = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.onboardingcredit_message2);
            mTxtMessage3 = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.onboardingcredit_message3);
            mTxtMessage4 = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.onboardingcredit_message4);
            mBtnNext = view.FindViewById<TextView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.onboardingcredit_btn_next);

            // The color resource is resolved against the current activity and applied as a filter
            // over the logo image.
            mImgLogo.SetColorFilter(new Color(ContextCompat.GetColor(Activity, MILEZO.MOB.Plugins.Assessments.UI.Resource.Color.imageview_tint_white)));
            mTxtTitle.Text = AssessmentStrings.Credit_HealthAssessmentTool;
            mTxtMessage1.Text = AssessmentStrings.Credit_SourceTitle;
            mTxtMessage2.Text = AssessmentStrings.Credit_SourceMessage;
            mTxtMessage3.Text = AssessmentStrings.Credit_PhotoTitle;
            mTxtMessage4.Text = AssessmentStrings.Credit_PhotoMessage;
            mBtnNext.Text = AssessmentStrings.Credit_Next;

            return view;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // Becomes null if the host does not implement the interface, and in that case taps are
            // silently dropped.
            mListener = context as IOnboardingCreditListener;
        }
        
        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Subscribing here and removing the handler in OnPause keeps exactly one handler
            // attached per resume cycle.
            mBtnNext.Click += BtnNext_Click;
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnNext.Click -= BtnNext_Click;
        }

        void BtnNext_Click (object sender, System.EventArgs e)
        {
            mListener?.NextClick (sender, e);
        }

        #endregion BaseFragment Event
    }
}
