/*
 * Pager adapter backed by two parallel lists: AddTabFragment appends a title and a fragment
 * together, so page position n maps to the nth entry of each.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Support.V4.App;
using Java.Lang;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    public class TabFragmentPortraitPagerAdapter : FragmentPagerAdapter
    {
        public enum TabOptions
        {
            New,
            Records
        }
        private List<string> mTitles;
        private List<Fragment> mFragments;

        /// <summary>
        /// Count comes from the titles list. It matches the fragments list only because
        /// AddTabFragment is the one place where both are filled; a position past the end makes
        /// ElementAt throw.
        /// </summary>
        public override int Count => mTitles.Count;

        public TabFragmentPortraitPagerAdapter(FragmentManager fragmentManager)
            : base(fragmentManager)
        {
            this.mTitles = new List<string>();
            this.mFragments = new List<Fragment>();
        }

        public override Fragment GetItem(int position)
        {
            return this.mFragments.ElementAt(position);
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(this.mTitles.ElementAt(position));
        }

        public void AddTabFragment(Fragment fragment, string title)
        {
            mTitles.Add(title);
            mFragments.Add(fragment);
        }
    }
}
