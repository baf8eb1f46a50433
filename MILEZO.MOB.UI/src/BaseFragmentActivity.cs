/*
 * Base activity for screens that show BaseFragments inside one container view, whose id each
 * subclass supplies. Fragments are added or swapped in by tag and removed by tag. The status bar
 * and action bar are recolored from the connection state on the UI thread.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using MILEZO.MOB.Core.Connection;

namespace MILEZO.MOB.UI
{
    public abstract class BaseFragmentActivity : BaseActivity
    {
        protected abstract int ContainerResourceId {get;}

        /// <summary>
        /// Replace removes whatever fragments sit in the container, while Add stacks the new one on
        /// top. The transaction is not put on the back stack, and Commit only schedules it, so
        /// FindFragmentByTag may not see the fragment straight away.
        /// </summary>
        protected void InitializeFragment(BaseFragment newFragment, string name = null, bool isReplace = false)
        {
            FragmentTransaction fragTransaction = SupportFragmentManager.BeginTransaction();
            if (isReplace)
            {
                fragTransaction.Replace(ContainerResourceId, newFragment, name);
            }
            else
            {
                fragTransaction.Add(ContainerResourceId, newFragment, name);
            }
            fragTransaction.Commit();
        }

        protected void RemoveFragment(string name)
        {
            // Does nothing when no fragment carries this tag.
            Android.Support.V4.App.Fragment fragment = SupportFragmentManager.FindFragmentByTag(name);
            if (fragment != null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Remove(fragment)
                    .Commit();
            }
        }

        protected override void UpdateUiConnectionState()
        {
            // Posted so the view changes happen on the UI thread whatever thread calls this.
            // IsResumed is read when the action runs, so an activity that is not resumed by then
            // is left unchanged.
            RunOnUiThread(() =>
            {                
                if (IsResumed)
                {
                    switch (ConnectionState)
                    {
                        // The connecting, loading and online states use the primary dark status
                        // bar and the color007 action bar; every other state uses color6 for both.
                        case ConnectionStateType.Connecting:
                        case ConnectionStateType.Initialize:
                        case ConnectionStateType.PreDataLoading:
                        case ConnectionStateType.DataLoading:
                        case ConnectionStateType.ConnectedOnline:
                            SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.primary_dark));
                            if (SupportActionBar != null)
                            {
                                Color colorDrawable = new Color(ContextCompat.GetColor(this, Resource.Color.color007));
                                ColorDrawable colorDrawableBackgroud = new ColorDrawable(colorDrawable);
                                SupportActionBar.SetBackgroundDrawable(colorDrawableBackgroud);
                            }                            
                            break;
                        default:
                            SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.color6));
                            if (SupportActionBar != null)
                            {
                                Color colorDrawable = new Color(ContextCompat.GetColor(this, Resource.Color.color6));
                                ColorDrawable colorDrawableBackgroud = new ColorDrawable(colorDrawable);
                                SupportActionBar.SetBackgroundDrawable(colorDrawableBackgroud);
                            }                                                                                
                            break;
                    }
                }
            });
        }
    }
}
