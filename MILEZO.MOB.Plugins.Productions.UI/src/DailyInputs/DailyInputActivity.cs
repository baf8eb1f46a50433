/*
 * Hosts the daily-input screens for one production and picks its layout by screen orientation. In
 * landscape a single fragment fills a container; in portrait a tabbed ViewPager shows pages built
 * from FragmentHolder entries. Production data, batch day and input type come from the Intent on
 * first creation and from the saved-state bundle after recreation, where fragments are re-attached
 * under per-holder tags. Two flags drive the chrome: Saveable shows the save menu item, but only
 * while the add tab is selected, and IsShowRotateImage shows or dismisses a snackbar hint to
 * rotate. Both updates act only while resumed, so OnResume applies them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    /// <summary>
    /// Subclasses can override GetTabFragments and GetLandscapeFragment to change which pages are
    /// shown.
    /// </summary>
    public abstract class DailyInputActivity : BaseFragmentActivity, Android.Support.Design.Widget.TabLayout.IOnTabSelectedListener, IDailyInputSaveable
    {
        /// <summary>
        /// Keys callers use for Intent extras. OnCreate reads the production data with the literal
        /// "mProdData", which equals BUNDLE_PRODUCTION_DATA.
        /// </summary>
        public static readonly string BUNDLE_PRODUCTION_DATA = "mProdData";
        public static readonly string BUNDLE_BATCH_DAY = "batchday";
        public static readonly string BUNDLE_DAILY_INPUT_TYPE = "mType";
        /// <summary>
        /// Prefix joined with a holder's UniqueId to name its fragment in saved state, for example
        /// "dailyinputfragment0" for the add tab.
        /// </summary>
        private static readonly string BUNDLE_TAG_FRAGMENT = "dailyinputfragment";

        protected ProductionData mProdData = null;
        protected int mBatchDay;
        protected DailyInputType mType;
        protected string mLocationId;

        /// <summary>
        /// Index of the selected tab. It is saved and restored so the pager reopens on the same
        /// page.
        /// </summary>
        protected int mTabPosition;
        protected ViewPager mViewPager;
        protected TabLayout mTabLayout;
        protected TabFragmentPortraitPagerAdapter mAdapter;
        protected IMenuItem mMenuSave;

        private Snackbar mSnackbar;
        /// <summary>
        /// Holders in tab order. UpdateUiSaveable indexes this list by the selected tab position,
        /// so its order must match the adapter's pages.
        /// </summary>
        protected List<FragmentHolder> mFragmentHolders;

        /// <summary>
        /// Only the landscape layout has a fragment container. Portrait returns -1 because its
        /// pages live in the ViewPager.
        /// </summary>
        protected override int ContainerResourceId
        {
            get
            {
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    return Resource.Id.fragment_container;
                } else
                {
                    return -1;
                }
            }
        }

        private bool mIsShowRotateImage = false;
        /// <summary>
        /// The setter reacts only to a change, so setting the current value again does not re-show
        /// the hint.
        /// </summary>
        public bool IsShowRotateImage
        {
            get
            {
                return mIsShowRotateImage;
            }
            set
            {
                if (mIsShowRotateImage != value)
                {
                    mIsShowRotateImage = value;
                    UpdateUiRotateImage();
                }
            }
        }

        private bool mSaveable = false;
        /// <summary>
        /// Like IsShowRotateImage, only a real change refreshes the save menu item.
        /// </summary>
        public bool Saveable
        {
            get
            {
                return mSaveable;
            }
            set
            {
                if (mSaveable != value)
                {
                    mSaveable = value;
                    UpdateUiSaveable();
                }
            }
        }

        /// <summary>
        /// Posts to the UI thread and does nothing unless resumed. When the hint is wanted, the
        /// snackbar is built once, anchored to the decor view in landscape or to the tab strip in
        /// portrait, and then shown. When the hint is not wanted, the snackbar is dismissed and
        /// dropped so the next show builds a fresh one.
        /// </summary>
        private void UpdateUiRotateImage()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (IsShowRotateImage)
                    {
                        string message = string.Empty;

                        View snackbarView = null;
                        if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                        {
                            message = ProductionsStrings.DailyInput_Landscape_Rotate;
                            snackbarView = Window.DecorView;
                        } else if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                        {
                            message = ProductionsStrings.DailyInput_Rotate;
                            snackbarView = mTabLayout;
                        }

                        if (UIHelper.FindSuitableParent(snackbarView) != null)
                        {
                            if (mSnackbar == null)
                            {
                                // The snackbar shows for 3000 ms. When it is dismissed,
                                // SnackbarCallback clears IsShowRotateImage, and that change runs
                                // the hide branch below.
                                mSnackbar = Snackbar.Make(snackbarView, message, 3000);
                                mSnackbar.View.SetBackgroundResource(Resource.Color.color15);
                                mSnackbar.AddCallback(new SnackbarCallback(this));
                                TextView mTextView = (TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);
                                if (mTextView != null)
                                {
                                    // Converts 16 dp to pixels. On a screen with density 2.0 this
                                    // gives 32 px between the rotate icon and the text.
                                    float imagePadding = TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, Resources.DisplayMetrics);

                                    Drawable dra = ContextCompat.GetDrawable(this, Resource.Drawable.ico_misc_screen_rotate);
                                    // Tapping the hint text also turns the hint off.
                                    mTextView.Click += TextView_Click;
                                    mTextView.Gravity = GravityFlags.CenterVertical;
                                    mTextView.SetTextColor(new Color(ContextCompat.GetColor(this, Resource.Color.color10)));
                                    mTextView.SetCompoundDrawablesWithIntrinsicBounds(dra.GetTintDrawable(this, Resource.Color.color022), null, null, null);
                                    mTextView.CompoundDrawablePadding = (int)imagePadding;
                                }
                            }
                            if (mSnackbar != null)
                            {
                                mSnackbar.Show();
                            }
                        }
                    } else
                    {
                        if (mSnackbar != null)
                        {
                            mSnackbar.Dismiss();
                            mSnackbar = null;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// The save item is visible only when the selected holder has UniqueId 0 (the add tab) and
        /// mSaveable is true. Without write permission the list holds only the records holder (id
        /// 1), so save never appears. mMenuSave is set only in portrait, so the null check also
        /// skips this in landscape.
        /// </summary>
        protected void UpdateUiSaveable()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuSave != null)
                    {
                        FragmentHolder holder = mFragmentHolders.ElementAt(mTabLayout.SelectedTabPosition);
                        mMenuSave.SetVisible(holder.UniqueId == 0 && mSaveable);
                    }
                }
            });
        }

        /// <summary>
        /// Fragment is excluded from serialization, so the serialized holders keep only their id
        /// and title. Each added fragment is stored separately through the fragment manager under
        /// its tag, and OnCreate re-attaches it from there.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt("mTabPosition", mTabPosition);
            outState.PutInt("mBatchDay", mBatchDay);
            outState.PutBoolean("IsShowRotateImage", IsShowRotateImage);

            foreach (FragmentHolder holder in mFragmentHolders)
            {
                string bundleTag = BUNDLE_TAG_FRAGMENT + holder.UniqueId;
                if (holder.Fragment.IsAdded)
                {
                    SupportFragmentManager.PutFragment(outState, bundleTag, holder.Fragment);
                }
            }

            outState.PutInt("mType", (int)mType);
            outState.PutString("mProdData", mProdData.Serialize());
            outState.PutString("mFragmentHolders", mFragmentHolders.Serialize());
        }

        /// <summary>
        /// Chooses the layout by orientation, then restores state from the bundle or reads it from
        /// the Intent. It then shows either the landscape fragment or builds the tab pager from the
        /// holders.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                SetContentView(Resource.Layout.activity_empty);
            } else
            {
                SetContentView(Resource.Layout.activity_actionbar_view_with_tabs);
            }

            mFragmentHolders = new List<FragmentHolder>();

            if (savedInstanceState != null)
            {
                mTabPosition = savedInstanceState.GetInt("mTabPosition");
                mBatchDay = savedInstanceState.GetInt("mBatchDay");
                // The activity is not resumed yet, so this only records the flag. OnResume shows
                // the snackbar.
                IsShowRotateImage = savedInstanceState.GetBoolean("IsShowRotateImage");

                mType = (DailyInputType)savedInstanceState.GetInt("mType");
                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                mFragmentHolders = savedInstanceState.GetString("mFragmentHolders").Deserialize<List<FragmentHolder>>();

                // An empty restored list in portrait means the previous instance was in landscape,
                // which never fills holders, so fresh tabs are built. Otherwise each holder gets
                // its saved fragment back by tag.
                if (mFragmentHolders.Count == 0 && Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    mFragmentHolders.AddRange(GetTabFragments());
                } else
                {
                    foreach (FragmentHolder holder in mFragmentHolders)
                    {
                        string bundleTag = BUNDLE_TAG_FRAGMENT + holder.UniqueId;
                        holder.Fragment = SupportFragmentManager.GetFragment(savedInstanceState, bundleTag);
                    }
                }
            } else
            {
                mTabPosition = 0;
                // Missing extras fall back to batch day 0 and input type 0.
                mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
                IsShowRotateImage = true;
                mType = (DailyInputType)Intent.GetIntExtra(BUNDLE_DAILY_INPUT_TYPE, 0);
                mProdData = Intent.GetStringExtra("mProdData").Deserialize<ProductionData>();

                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    mFragmentHolders.AddRange(GetTabFragments());
                }
            }

            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                BaseFragment fragment = GetLandscapeFragment();
                InitializeFragment(fragment, "LandscapeDailyInput", true);
            } else
            {
                // Drops a landscape fragment that remains in the fragment manager after rotating
                // from landscape to portrait.
                RemoveFragment("LandscapeDailyInput");

                mAdapter = new TabFragmentPortraitPagerAdapter(SupportFragmentManager);
                foreach (FragmentHolder holder in mFragmentHolders)
                {
                    mAdapter.AddTabFragment(holder.Fragment, holder.FragmentTitle);
                }

                mViewPager = FindViewById<ViewPager>(Resource.Id.TabViewPager);
                mViewPager.Adapter = mAdapter;

                mTabLayout = FindViewById<TabLayout>(Resource.Id.TabLyt);
                mTabLayout.SetupWithViewPager(mViewPager);
                // Without write permission the tab strip is hidden, which leaves only the records
                // page.
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_DAILY_INPUT))
                {
                    mTabLayout.Visibility = ViewStates.Visible;
                } else
                {
                    mTabLayout.Visibility = ViewStates.Gone;
                }

                // Jumps to the restored page without animation.
                mViewPager.SetCurrentItem(mTabPosition, false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The save menu exists only in portrait. Its visibility is applied right away because the
        /// menu is created after the earlier UI updates.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
            {
                MenuInflater.Inflate(Resource.Menu.menu_production_dailyinput_add, menu);
                mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_add_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                UpdateUiSaveable();
            }

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Hands the first pager page, which is the add tab when the user may write, to the
                // helper together with the input type and production data.
                Android.Support.V4.App.Fragment saveFragment = mAdapter.GetItem(0);
                DailyInputFragmentHelper.SetFragmentData(mType, mProdData, saveFragment);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Reapplies both UI states that the setters could not show while the activity was paused.
        /// The tab listener is added here and removed in OnPause, so it is registered only while
        /// visible.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            UpdateUiSaveable();
            UpdateUiRotateImage();
            if (mTabLayout != null)
            {
                mTabLayout.AddOnTabSelectedListener(this);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // The snackbar is dropped so a later show rebuilds it for the current anchor.
            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }
            if (mTabLayout != null)
            {
                mTabLayout.RemoveOnTabSelectedListener(this);
            }
        }

        /// <summary>
        /// The add tab (id 0) is created only with write permission. The records tab (id 1) is
        /// always added. These fixed ids give stable bundle tags and drive the save-visibility
        /// rule.
        /// </summary>
        protected virtual List<FragmentHolder> GetTabFragments()
        {
            List<FragmentHolder> returnList = new List<FragmentHolder>();
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_DAILY_INPUT))
            {
                FragmentHolder addFragment = new FragmentHolder();
                addFragment.UniqueId = 0;
                addFragment.Fragment = DailyInputFragmentHelper.GetAddFragment(mType, mProdData, mBatchDay);
                addFragment.FragmentTitle = ProductionsStrings.DailyInput_Add;
                returnList.Add(addFragment);
            }

            FragmentHolder recordFragment = new FragmentHolder();
            recordFragment.UniqueId = 1;
            recordFragment.Fragment = DailyInputFragmentHelper.GetRecordFragment(mType, mProdData, mBatchDay);
            recordFragment.FragmentTitle = ProductionsStrings.DailyInput_Records;
            returnList.Add(recordFragment);

            return returnList;
        }
        protected virtual BaseFragment GetLandscapeFragment()
        {
            return DailyInputFragmentHelper.GetLandscapeFragment(mType, mProdData);
        }

        private void TextView_Click(object sender, EventArgs e)
        {
            IsShowRotateImage = false;
        }

        private void ScreenRotateLyt_Click(object sender, EventArgs e)
        {
            IsShowRotateImage = false;
        }

        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        /// <summary>
        /// Keeps the pager and the stored position in step with the tab strip, then refreshes save
        /// visibility for the new tab.
        /// </summary>
        public void OnTabSelected(TabLayout.Tab tab)
        {
            mViewPager.SetCurrentItem(tab.Position, false);
            mTabPosition = tab.Position;
            UpdateUiSaveable();
        }

        /// <summary>
        /// Also refreshes on unselect so the save item follows the change of tab.
        /// </summary>
        public void OnTabUnselected(TabLayout.Tab tab)
        {
            UpdateUiSaveable();
        }

        /// <summary>
        /// Fragment is ignored when serialized, so it must be re-attached after restore.
        /// </summary>
        protected class FragmentHolder
        {
            public int UniqueId { get; set; }
            [IgnoreDataMember]
            public Android.Support.V4.App.Fragment Fragment { get; set; }
            public string FragmentTitle { get; set; }
        }

        /// <summary>
        /// Clears the rotate-hint flag whenever the snackbar is dismissed, whether by timeout, tap
        /// or code, so the hint is not shown again unless the flag is set true.
        /// </summary>
        private class SnackbarCallback : Snackbar.Callback
        {
            private DailyInputActivity mActivity;

            public SnackbarCallback(DailyInputActivity activity)
            {
                mActivity = activity;
            }

            public override void OnDismissed(Snackbar snackbar, int evt)
            {
                base.OnDismissed(snackbar, evt);
                mActivity.IsShowRotateImage = false;
            }
        }
    }
}
