/*
 * Hosts the assessment onboarding flow on a transparent theme. On a fresh start it places either a
 * credits page or the onboarding page into the fragment container, chosen by the show_credit
 * intent extra. Restored instances rely on the fragment manager to bring back what was shown. The
 * credits page calls back through IOnboardingCreditListener.NextClick, which swaps in the
 * onboarding page sliding in from the right.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Transitions;
using Android.Views;
using Android.Widget;
using System;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.Assessments.Core.Onboarding;

namespace MILEZO.MOB.Plugins.Assessments.UI.Onboarding
{
    [Activity(Theme = "@style/ApplicationTheme.Transparent", Label = "@string/app_name")]
    public class OnboardingActivity : BaseFragmentActivity, 
    											OnboardingCreditFragment.IOnboardingCreditListener
    {
        public static readonly string BUNDLE_SHOW_CREDIT = "show_credit";

        OnboardingController mController;

        protected override int ContainerResourceId
        {
            get
            {
                return MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // We want to call through to the default implementation
            // because this will save all of our view state
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(MILEZO.MOB.Plugins.Assessments.UI.Resource.Layout.activity_empty);

            // Portrait is forced on every Android version except API level O, where orientation is
            // left unset here.
            if (Build.VERSION.SdkInt != BuildVersionCodes.O)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }

            // If we're being restored from a previous state,
            // then we don't need to do anything and should return or else
            // we could end up with overlapping Fragments.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                    return;

                BaseFragment initFragment = null;
                // A missing extra defaults to true, so callers must pass false explicitly to skip
                // the credits page.
                if (Intent.GetBooleanExtra(BUNDLE_SHOW_CREDIT, true))
                {
                    initFragment = OnboardingCreditFragment.NewInstance();
                }
                else
                {
                    initFragment = OnboardingFragment.NewInstance();
                }
                InitializeFragment(initFragment);
            }

            mController = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<OnboardingController>();
        }


        public void NextClick(object sender, EventArgs e)
        {
        	// Fragment transactions committed after the activity has saved its state throw, so
        	// clicks that arrive while the activity is not resumed are ignored.
        	if(IsResumed)
        	{
	        	var onboardingFragment = OnboardingFragment.NewInstance();
	            
	            onboardingFragment.EnterTransition = new Slide(GravityFlags.Right);
	
	            var trans = SupportFragmentManager.BeginTransaction();
	            trans.Replace(ContainerResourceId,
	                           onboardingFragment);
	
	            trans.Commit();
	            // Runs the replacement at once instead of on a later pass of the main loop.
	            SupportFragmentManager.ExecutePendingTransactions();
        	}
        }
    }
}
