/*
 * Hosts two order tabs, recent order and order history, in a ViewPager whose tab strip appears
 * only with the write-silo permission. A FragmentHolder list pairs each tab's fragment with a
 * stable id and a title. On save, each fragment is stored through the FragmentManager under a tag
 * built from its id, and the holder list is serialized without the fragments. On restore, the
 * fragments are looked up again by those tags. TabFragmentPagerAdapter serves the fragments and
 * titles in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderHistory
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name")]
    public class OrderHistoryActivity : BaseFragmentActivity, TabLayout.IOnTabSelectedListener
    {
        /// <summary>
        /// Intent extra key for the order id that is handed to RecentOrderFragment.
        /// </summary>
        public static readonly string BUNDLE_ORDER_ID = "orderid";
        /// <summary>
        /// Prefix for the fragment tags; with UniqueId 0 for RecentOrder, the tag becomes
        /// "orderhistoryfragment0".
        /// </summary>
        private static readonly string BUNDLE_TAG_FRAGMENT = "orderhistoryfragment";

        protected class FragmentHolder
        {
            public int UniqueId { get; set; }
            public string FragmentTitle { get; set; }
            /// <summary>
            /// Leaves the fragment out of the serialized holder string; the fragment is saved
            /// separately through PutFragment.
            /// </summary>
            [IgnoreDataMember]
            public Fragment Fragment { get; set; }
        }

        protected int mTabPosition;
        protected ViewPager mViewPager;
        protected TabLayout mTabLayout;
        protected TabFragmentPagerAdapter mAdapter;
        protected List<FragmentHolder> mFragmentHolders;

        private string mOrderId;

        protected override int ContainerResourceId
        {
            get
            {
                return -1;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt("mTabPosition", mTabPosition);

            outState.PutString("mOrderId", mOrderId);

            // Each holder's fragment is saved under its tag, so OnCreate can match it back to the
            // holder with the same UniqueId.
            foreach (var fragmentHolder in mFragmentHolders)
            {
                string fragmentTag = BUNDLE_TAG_FRAGMENT + fragmentHolder.UniqueId.ToString();
                SupportFragmentManager.PutFragment(outState, fragmentTag, fragmentHolder.Fragment);
            }

            outState.PutString("mFragmentHolders", mFragmentHolders.Serialize());
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view_with_tabs);

            mFragmentHolders = new List<FragmentHolder>();
            if (savedInstanceState != null)
            {
                mTabPosition = savedInstanceState.GetInt("mTabPosition");
                mOrderId = savedInstanceState.GetString("mOrderId");
                // Restores ids and titles only; each Fragment stays null until GetFragment fills
                // it in the loop below.
                mFragmentHolders = savedInstanceState.GetString("mFragmentHolders").Deserialize<List<FragmentHolder>>();
                // An empty saved list is rebuilt from scratch instead of being restored.
                if (mFragmentHolders.Count == 0)
                {
                    // mOrderId has already been restored, so the rebuilt RecentOrderFragment
                    // receives the same order id.
                    mFragmentHolders.AddRange(GetTabFragments());
                }
                else
                {
                    foreach (var fragmentHolder in mFragmentHolders)
                    {
                        string fragmentTag = BUNDLE_TAG_FRAGMENT + fragmentHolder.UniqueId.ToString();
                        fragmentHolder.Fragment = SupportFragmentManager.GetFragment(savedInstanceState, fragmentTag);
                    }
                }
            }
            else
            {
                mTabPosition = 0;
                mOrderId = Intent.GetStringExtra(BUNDLE_ORDER_ID);
                mFragmentHolders.AddRange(GetTabFragments());
            }

            // Tabs are added in holder order, so positions follow GetTabFragments: 0 is
            // RecentOrder and 1 is OrderHistory.
            mAdapter = new TabFragmentPagerAdapter(SupportFragmentManager);

            foreach (var fragmentHolder in mFragmentHolders)
            {
                mAdapter.AddTabFragment(fragmentHolder.Fragment, fragmentHolder.FragmentTitle);
            }

            mViewPager = FindViewById<ViewPager>(Resource.Id.TabViewPager);
            mViewPager.Adapter = mAdapter;

            mTabLayout = FindViewById<TabLayout>(Resource.Id.TabLyt);
            mTabLayout.SetupWithViewPager(mViewPager);

            // Without the write-silo permission, the tab strip is hidden and only the restored or
            // first page is shown.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO))
            {
                mTabLayout.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                mTabLayout.Visibility = Android.Views.ViewStates.Gone;
            }

            // Reopens the saved tab without a scroll animation; a fresh start uses tab 0.
            mViewPager.SetCurrentItem(mTabPosition, false);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (mTabLayout != null)
            {
                // The tab listener is registered only while the activity is resumed and removed
                // again in OnPause.
                mTabLayout.AddOnTabSelectedListener(this);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();

            if (mTabLayout != null)
            {
                mTabLayout.RemoveOnTabSelectedListener(this);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can supply other tabs. mOrderId must be set before this runs, and
        /// OnCreate sets it first on both paths. UniqueId takes the TabOptions enum values, which
        /// keeps the save tags stable.
        /// </summary>
        protected virtual List<FragmentHolder> GetTabFragments()
        {
            var fragmentHolders = new List<FragmentHolder>();

            var recentOrdersFragmentHolder = new FragmentHolder();
            recentOrdersFragmentHolder.UniqueId = (int)TabFragmentPagerAdapter.TabOptions.RecentOrder;
            recentOrdersFragmentHolder.Fragment = RecentOrderFragment.NewInstance(mOrderId);
            recentOrdersFragmentHolder.FragmentTitle = SiloMngtStrings.Order_RecentOrder;
            fragmentHolders.Add(recentOrdersFragmentHolder);

            var orderHistoryFragmentHolder = new FragmentHolder();
            orderHistoryFragmentHolder.UniqueId = (int)TabFragmentPagerAdapter.TabOptions.OrderHistory;
            orderHistoryFragmentHolder.Fragment = OrderHistoryFragment.NewInstance();
            orderHistoryFragmentHolder.FragmentTitle = SiloMngtStrings.Order_OrderHistory;
            fragmentHolders.Add(orderHistoryFragmentHolder);

            return fragmentHolders;
        }

        #region IOnTabSelectedListener implementation

        public void OnTabReselected(TabLayout.Tab tab)
        {
            // Nothing to do.
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // Switching the page without animation and recording the position lets
            // OnSaveInstanceState keep the selected tab.
            mViewPager.SetCurrentItem(tab.Position, false);
            mTabPosition = tab.Position;
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
            // Nothing to do.
        }

        #endregion
    }

    /// <summary>
    /// Keeps titles and fragments in two parallel lists. AddTabFragment is the only way to fill
    /// them, so both lists always have the same length, and Count reads the titles list.
    /// </summary>
    public class TabFragmentPagerAdapter : FragmentPagerAdapter
    {
        public enum TabOptions
        {
            RecentOrder,
            OrderHistory
        }

        private List<string> mTitles;
        private List<Fragment> mFragments;

        public override int Count
        {
            get
            {
                return mTitles.Count;
            }
        }

        public TabFragmentPagerAdapter(FragmentManager fragmentManager) : base(fragmentManager)
        {
            mTitles = new List<string>();
            mFragments = new List<Fragment>();
        }

        public override Fragment GetItem(int position)
        {
            // Position is the index in insertion order; ElementAt throws for a position outside
            // the added tabs.
            return mFragments.ElementAt(position);
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            // Wraps the stored title in a Java string for the tab layout.
            return new Java.Lang.String(mTitles.ElementAt(position));
        }

        public void AddTabFragment(Fragment fragment, string title)
        {
            mTitles.Add(title);
            mFragments.Add(fragment);
        }
    }
}
