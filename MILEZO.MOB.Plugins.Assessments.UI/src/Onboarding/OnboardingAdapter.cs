/*
 * Pager adapter that builds one onboarding page fragment per entry of the public Datas list.
 * Because it is a state pager adapter, off-screen pages can be destroyed and rebuilt from their
 * position.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.App;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace MILEZO.MOB.Plugins.Assessments.UI.Onboarding
{
    class OnboardingAdapter : FragmentStatePagerAdapter
    {
        public List<MILEZO.MOB.Plugins.Assessments.Core.Onboarding.OnboardingInfo> Datas = new List<MILEZO.MOB.Plugins.Assessments.Core.Onboarding.OnboardingInfo>();

        public OnboardingAdapter(FragmentManager fm)
            : base(fm)
        {
        }

        public override int Count
        {
            get
            {
                // A null list reports zero pages.
                return Datas?.Count ?? 0;
            }
        }

        public override Fragment GetItem(int position)
        {
            // Each call creates a fresh fragment for the entry at that position.
            return OnboardingPageFragment.NewInstance(Datas?.ElementAt(position));
        }
    }
}
