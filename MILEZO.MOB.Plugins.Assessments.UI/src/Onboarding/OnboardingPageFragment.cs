/*
 * Shows one onboarding image, chosen by the page number of its OnboardingInfo. NewInstance keeps
 * the info only in a field. OnSaveInstanceState writes it to the saved state as a string, and
 * OnCreate reads it back when the system recreates the fragment. The image view is found in
 * OnCreateView and filled in OnStart, so the info must be set or restored before then.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using OptionMenuSupport = Android.Support.V4.View.MenuItemCompat;
using Fragment = Android.Support.V4.App.Fragment;
using ImageView = Android.Widget.ImageView;
using Android.Graphics;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using Android.Transitions;
using Android.Views.InputMethods;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core.Onboarding;

namespace MILEZO.MOB.Plugins.Assessments.UI.Onboarding
{
    /// <summary>
    /// One onboarding image page; the info it shows is kept across recreation through the saved
    /// state.
    /// </summary>
    public class OnboardingPageFragment : Fragment
    {
        ImageView mImage;
        MILEZO.MOB.Plugins.Assessments.Core.Onboarding.OnboardingInfo mData;

        #region BaseFragment Event
        
        /// <summary>
        /// The info must not be null, since both OnSaveInstanceState and OnStart read it.
        /// </summary>
        internal static Fragment NewInstance(MILEZO.MOB.Plugins.Assessments.Core.Onboarding.OnboardingInfo info)
        {
            OnboardingPageFragment fragment = new OnboardingPageFragment();
			fragment.mData = info;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
        	base.OnSaveInstanceState(outState);
        	
            // The info is saved as a string because it is set through NewInstance rather than
            // arguments and would otherwise be lost when the system rebuilds the fragment.
            outState.PutString("mData", mData.Serialize());
        }
		
		public override void OnCreate(Bundle savedInstanceState)
        {
          	base.OnCreate(savedInstanceState);
            
            // On a first creation there is no saved state, so mData keeps the value set by
            // NewInstance.
            if (savedInstanceState != null)
            {
                // The key must match the one written in OnSaveInstanceState, or GetString finds
                // nothing to deserialize.
                mData = savedInstanceState.GetString("mData").Deserialize<MILEZO.MOB.Plugins.Assessments.Core.Onboarding.OnboardingInfo>();
            }
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is not attached to the container here; the pager attaches the returned view
            // itself.
            View view = inflater.Inflate(MILEZO.MOB.Plugins.Assessments.UI.Resource.Layout.fragment_assessment_onboarding_page, container, false);
            
            mImage = view.FindViewById<ImageView>(MILEZO.MOB.Plugins.Assessments.UI.Resource.Id.imageview);
            
            return view;
        }
        
        /// <summary>
        /// The image is set on every start, so a recreated view gets it again.
        /// </summary>
        public override void OnStart()
        {
        	base.OnStart();
        	// Page numbers 0 to 3 pick their own image; any other number falls back to the first
        	// image.
        	switch(mData.Page)
			{
				case 0: 
				mImage.SetImageResource(MILEZO.MOB.Plugins.Assessments.UI.Resource.Drawable.ico_onboarding_onboarding1);
				break;
				case 1: 
				mImage.SetImageResource(MILEZO.MOB.Plugins.Assessments.UI.Resource.Drawable.ico_onboarding_onboarding2);
				break;
				case 2: 
				mImage.SetImageResource(MILEZO.MOB.Plugins.Assessments.UI.Resource.Drawable.ico_onboarding_onboarding3);
				break;
				case 3: 
				mImage.SetImageResource(MILEZO.MOB.Plugins.Assessments.UI.Resource.Drawable.ico_onboarding_onboarding4);
				break;
				default: 
				mImage.SetImageResource(MILEZO.MOB.Plugins.Assessments.UI.Resource.Drawable.ico_onboarding_onboarding1);
				break;
			}
        }

        #endregion BaseFragment Event
    }
}
