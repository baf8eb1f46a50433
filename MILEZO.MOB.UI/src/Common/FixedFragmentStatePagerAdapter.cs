/*
 * Supplies fragment pages to a ViewPager, building a fragment through GetItem only when its
 * position has no live one. Additions and removals during an update are collected in one
 * FragmentTransaction that FinishUpdate commits and runs at once. A removed page keeps its saved
 * state and tag, and that state goes back to the new fragment for the position only when GetTag
 * returns the same tag. SaveState and RestoreState carry the saved states, tags and live fragments
 * across the host's state save and restore.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Java.Lang;
using Java.Util;

namespace MILEZO.MOB.UI.Common
{
    /// <summary>
    /// https://issuetracker.google.com/issues/36956111 FragmentStatePagerAdapter which fixes getTag
    /// </summary>
    public abstract class FixedFragmentStatePagerAdapter : PagerAdapter
    {
        /// <summary>
        /// TAG also labels the warning written by RestoreState; DEBUG switches the verbose logging,
        /// which is off.
        /// </summary>
        private const string TAG = "FragmentStatePagerAdapter";
        private const bool DEBUG = false;

        private readonly FragmentManager mFragmentManager;
        /// <summary>
        /// Opened by the first InstantiateItem or DestroyItem of an update and shared by the rest
        /// until FinishUpdate commits it.
        /// </summary>
        private FragmentTransaction mCurTransaction = null;

        /// <summary>
        /// mSavedState, mFragments and mSavedFragmentTags are indexed by page position, with null
        /// filling positions that have no entry.
        /// </summary>
        private List<Fragment.SavedState> mSavedState = new List<Fragment.SavedState>();
        private List<Fragment> mFragments = new List<Fragment>();
        private List<string> mSavedFragmentTags = new List<string>();
        /// <summary>
        /// The page whose options menu is visible; every other fragment is kept with its menu
        /// hidden.
        /// </summary>
        private Fragment mCurrentPrimaryItem = null;

        /// <summary>
        /// Called only when no live fragment exists for the position.
        /// </summary>
        public abstract Fragment GetItem(int position);

        public FixedFragmentStatePagerAdapter(FragmentManager fm)
        {
            mFragmentManager = fm;
        }

        public override void StartUpdate(ViewGroup container)
        {
        }

        /// <summary>
        /// Returns the live fragment when one exists; otherwise a new fragment is added to the
        /// current transaction and takes the saved state of its position if the tags match.
        /// </summary>
        public override Object InstantiateItem(ViewGroup container, int position)
        {
            Fragment fragment;
            string tag;

            if (mFragments.Count > position)
            {
                Fragment f = mFragments[position];
                if (f != null)
                {
                    return f;
                }
            }

            if (mCurTransaction == null)
            {
                mCurTransaction = mFragmentManager.BeginTransaction();
            }

            fragment = GetItem(position);

            tag = GetTag(position);

            if (DEBUG) Log.Verbose(TAG, "Adding item #" + position + ": f=" + fragment);
            if (mSavedState.Count > position)
            {
                string localTag = mSavedFragmentTags[position];
                // With the default GetTag, both tags are null and compare equal, so saved state is
                // always applied; a subclass returning tags keeps state from going to a page whose
                // tag changed.
                if (tag == localTag)
                {
                    Fragment.SavedState fss = mSavedState[position];
                    if (fss != null)
                    {
                        fragment.SetInitialSavedState(fss);
                    }
                }
            }

            // Pads with nulls so the position can be assigned, e.g. Count 1 and position 3 adds
            // three nulls.
            while (mFragments.Count <= position)
            {
                mFragments.Add(null);
            }

            // The menu stays hidden until SetPrimaryItem picks this page.
            fragment.SetMenuVisibility(false);
            mFragments[position] = fragment;
            mCurTransaction.Add(container.Id, fragment, tag);

            return fragment;
        }

        /// <summary>
        /// State and tag are saved before removal, and the position's fragment slot is cleared so
        /// the next InstantiateItem builds a new one.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
        {
            Fragment fragment = (Fragment)obj;

            if (mCurTransaction == null)
            {
                mCurTransaction = mFragmentManager.BeginTransaction();
            }
            if (DEBUG)
                Log.Verbose(TAG, "Removing item #" + position + ": f=" + obj + " v=" + ((Fragment)obj).View);
            // Both lists grow together so a tag always sits at the same index as its state.
            while (mSavedState.Count <= position)
            {
                mSavedState.Add(null);
                mSavedFragmentTags.Add(null);
            }
            mSavedState[position] = mFragmentManager.SaveFragmentInstanceState(fragment);
            mSavedFragmentTags[position] = fragment.Tag;
            mFragments[position] = null;

            mCurTransaction.Remove(fragment);
        }

        /// <summary>
        /// Switches menu visibility only when the primary page changes; a null page just hides the
        /// previous one.
        /// </summary>
        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object obj)
        {
            Fragment fragment = (Fragment)obj;

            if (fragment != mCurrentPrimaryItem)
            {
                if (mCurrentPrimaryItem != null)
                {
                    mCurrentPrimaryItem.SetMenuVisibility(false);
                }
                if (fragment != null)
                {
                    fragment.SetMenuVisibility(true);
                }
                mCurrentPrimaryItem = fragment;
            }
        }

        /// <summary>
        /// The transaction is cleared before running pending transactions, so the next update opens
        /// a fresh one.
        /// </summary>
        public override void FinishUpdate(ViewGroup container)
        {
            if (mCurTransaction != null)
            {
                mCurTransaction.CommitAllowingStateLoss();
                mCurTransaction = null;
                mFragmentManager.ExecutePendingTransactions();
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object obj)
        {
            return ((Fragment)obj).View == view;
        }

        /// <summary>
        /// Returns null when nothing was ever destroyed and no fragment is live; live fragments are
        /// stored under keys "f" plus their position.
        /// </summary>
        public override IParcelable SaveState()
        {
            Bundle state = null;
            if (mSavedState.Count > 0)
            {
                state = new Bundle();
                Fragment.SavedState[] fss = mSavedState.ToArray();
                state.PutParcelableArray("states", fss);
                state.PutStringArrayList("tags", mSavedFragmentTags);
            }
            for (int i = 0; i < mFragments.Count; i++)
            {
                Fragment f = mFragments[i];
                if (f != null)
                {
                    if (state == null)
                    {
                        state = new Bundle();
                    }
                    string key = "f" + i;
                    mFragmentManager.PutFragment(state, key, f);
                }
            }
            return state;
        }

        /// <summary>
        /// Rebuilds all three lists from the bundle; a key such as "f3" gives position 3, gaps are
        /// padded with null, and a fragment the manager cannot find is logged as a warning and
        /// skipped.
        /// </summary>
        public override void RestoreState(IParcelable state, ClassLoader loader)
        {
            if (state != null)
            {
                Bundle bundle = (Bundle)state;
                bundle.SetClassLoader(loader);
                IParcelable[] fss = bundle.GetParcelableArray("states");
                IList<string> savedFragmentTagList = bundle.GetStringArrayList("tags");
                mSavedFragmentTags = savedFragmentTagList == null ? new List<string>() : savedFragmentTagList.ToList();

                mSavedState.Clear();
                mFragments.Clear();
                if (fss != null)
                {
                    for (int i = 0; i < fss.Length; i++)
                    {
                        mSavedState.Add((Fragment.SavedState)fss[i]);
                    }
                }
                foreach (string key in bundle.KeySet())
                {
                    if (key.StartsWith("f"))
                    {
                        int index = int.Parse(key.Substring(1));
                        Fragment f = mFragmentManager.GetFragment(bundle, key);
                        if (f != null)
                        {
                            while (mFragments.Count <= index)
                            {
                                mFragments.Add(null);
                            }
                            f.SetMenuVisibility(false);
                            mFragments[index] = f;
                        }
                        else
                        {
                            Log.Warn(TAG, "Bad fragment at key " + key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subclasses return a tag per position; it names the added fragment and decides whether
        /// saved state is reused.
        /// </summary>
        public virtual string GetTag(int position)
        {
            return null;
        }
    }
}
