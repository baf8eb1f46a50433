/*
 * Two abstract activity bases that each host a single fragment chosen by a subclass. On first
 * creation, OnCreate reads an id string from the launching Intent, passes it to the subclass
 * factory method and places the returned fragment in the fragment container. The id is written to
 * the saved-state bundle and read back on re-creation, where no new fragment is added. Both bases
 * keep the same order: base call, content view, container check, then restore or build.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using MOB.Common.Util;
using System;
using System.Text;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities
{
    public abstract class BaseAddActivity : BaseFragmentActivity
    {
        #region Bundle argument

        /// <summary>
        /// Intent extra key under which callers pass the location id to any subclass.
        /// </summary>
        public static readonly String BUNDLE_LOCATION_ID = "locationid";

        #endregion

        #region Private members
        
        /// <summary>
        /// Location id read from the Intent; it survives re-creation through the saved-state
        /// bundle.
        /// </summary>
        private string mLocationId;

        #endregion

        #region Protected abstract members

        protected abstract BaseFragment GetAddFragment(string locationId);

        #endregion

        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }
        
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The key "mLocationId" must match the one read in OnCreate, or the id is lost after
            // re-creation.
            outState.PutString("mLocationId", mLocationId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            // If the layout has no view with the container id, nothing is restored or created.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mLocationId = savedInstanceState.GetString("mLocationId");
                    // Returning here means no second fragment is created on re-creation; only the
                    // id is recovered.
                    return;
                }

                // GetStringExtra yields null when the extra is absent, and that null is passed to
                // the subclass unchanged.
                mLocationId = Intent.GetStringExtra(BUNDLE_LOCATION_ID);
                var fragment = GetAddFragment(mLocationId);

                InitializeFragment(fragment, null, false);
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Same flow as BaseAddActivity, keyed by an activity id instead of a location id.
    /// </summary>
    public abstract class BaseEditActivity : BaseFragmentActivity
    {
        #region Bundle argument

        public static readonly String BUNDLE_ACTIVITY_ID = "activityid";

        #endregion

        #region Private members

        private string mId;

        #endregion

        #region Protected abstract members

        protected abstract BaseFragment GetEditFragment(string id);

        #endregion

        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }
        
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The key "mId" must match the one read back in OnCreate.
            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                    return;
                }

                // A missing extra gives null, which reaches GetEditFragment unchanged.
                mId = Intent.GetStringExtra(BUNDLE_ACTIVITY_ID);
                var fragment = GetEditFragment(mId);

                InitializeFragment(fragment, null, false);
            }
        }
    }
}
