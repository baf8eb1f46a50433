/*
 * Base for dialog fragments whose title and positive, negative and neutral button texts are each
 * held as a string and as a string resource id, with -1 marking an unset id. Static helpers write
 * these values into an argument Bundle. OnCreate restores them from saved state or Arguments,
 * OnSaveInstanceState writes them back, and the getters resolve them, preferring the string.
 * Dismiss requests made while no Activity is attached are recorded and carried out in OnStart.
 * Dismissal is reported through both an event and a handler property, and RunOnUiThread routes
 * work to the thread that ran OnCreate.
 */
using System;
using System.Threading;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Newtonsoft.Json;
using Android.Content;
using MOB.Common.Util;

namespace MILEZO.MOB.UI
{
    public abstract class BaseDialogFragment : DialogFragment
    {
        protected static readonly string PARAMS_TITLE_RES_ID = "TitleResId";
        protected static readonly string PARAMS_TITLE = "Title";
        protected static readonly string PARAMS_TITLE_IMAGE_RES = "TitleImageRes";

        protected static readonly string PARAMS_POSITIVE_BUTTON_TEXT_RES_ID = "PositiveButtonTextResId";
        protected static readonly string PARAMS_POSITIVE_BUTTON_TEXT = "PositiveButtonText";

        protected static readonly string PARAMS_NEGATIVE_BUTTON_TEXT_RES_ID = "NegativeButtonTextResId";
        protected static readonly string PARAMS_NEGATIVE_BUTTON_TEXT = "NegativeButtonText";

        protected static readonly string PARAMS_NEUTRAL_BUTTON_TEXT_RES_ID = "NeutralButtonTextResId";
        protected static readonly string PARAMS_NEUTRAL_BUTTON_TEXT = "NeutralButtonText"; 

        /// <summary>
        /// Set by callers and invoked by subclasses on button clicks; being plain properties, each
        /// assignment replaces the previous delegate.
        /// </summary>
        public EventHandler<DialogClickEventArgs> PositiveButtonEventHandler { get; set; }
        public EventHandler<DialogClickEventArgs> NegativeButtonEventHandler { get; set; }
        public EventHandler<DialogClickEventArgs> NeutralButtonEventHandler { get; set; }

        /// <summary>
        /// On dialog is dismissed.
        /// </summary>
        public EventHandler<DialogDismissEventArgs> DismissedEventHandler { get; set; }
        /// <summary>
        /// Raised together with DismissedEventHandler from the protected OnDismiss; event
        /// subscribers run first.
        /// </summary>
        public event EventHandler<DialogDismissEventArgs> Dismissed;

        /// <summary>
        /// Captured in OnCreate. Before that it is null, so RunOnUiThread from any thread posts
        /// through mHandler.
        /// </summary>
        private Thread mUiThread;

        /// <summary>
        /// Together with ShouldDismiss, this records a dismiss requested while detached: OnStart
        /// uses DismissAllowingStateLoss when it is true, otherwise Dismiss.
        /// </summary>
        protected bool AllowStateLoss { get; set; }
        protected bool ShouldDismiss { get; set; }

        /// <summary>
        /// Each text has an id field and a string field; -1 in an id field means unset, and a
        /// non-null string overrides the id.
        /// </summary>
        protected int mTitleResId;
        protected string mTitle;
        protected int mTitleImageResource;
        protected int mPositiveButtonTextResId;
        protected string mPositiveButtonText;
        protected int mNegativeButtonTextResId;
        protected string mNegativeButtonText;
        protected int mNeutralButtonTextResId;
        protected string mNeutralButtonText;

        // --------------------------------------
        // Create an argument for dialog frgament
        // --------------------------------------
        public static Bundle CreateArgument(string titleText, string positiveButtonText, string negativeButtonText)
        {
            // A null neutral text leaves the neutral button unset.
            return AppendArgument(new Bundle(), titleText, positiveButtonText, negativeButtonText, null);
        }

        public static Bundle CreateArgument(int titleTextResId, int positiveButtonTextResId, int negativeButtonTextResId)
        {
            // -1 for the neutral id leaves that button unset; any title or button id passed as -1
            // is likewise treated as absent by the getters.
            return AppendArgument(new Bundle(), titleTextResId, positiveButtonTextResId, negativeButtonTextResId, -1);
        }

        /// <summary>
        /// Writes only the string keys, nulls included, and leaves the id keys absent so OnCreate
        /// reads them as -1. Neither overload writes the title image key, so it reads as -1 unless
        /// something else puts it in the bundle.
        /// </summary>
        public static Bundle AppendArgument(Bundle bundle, string titleText, string positiveButtonText, string negativeButtonText, string neutralText = null)
        {
            bundle.PutString(PARAMS_TITLE, titleText);
            bundle.PutString(PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
            bundle.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);
            bundle.PutString(PARAMS_NEUTRAL_BUTTON_TEXT, neutralText);
            return bundle;
        }

        /// <summary>
        /// Writes only the id keys; string keys stay absent and read back as null, so the ids
        /// decide. If both overloads are applied to one bundle, the strings win in the getters.
        /// </summary>
        public static Bundle AppendArgument(Bundle bundle, int titleTextResId, int positiveButtonTextResId, int negativeButtonTextResId, int neutralTextResId = -1)
        {
            bundle.PutInt(PARAMS_TITLE_RES_ID, titleTextResId);
            bundle.PutInt(PARAMS_POSITIVE_BUTTON_TEXT_RES_ID, positiveButtonTextResId);
            bundle.PutInt(PARAMS_NEGATIVE_BUTTON_TEXT_RES_ID, negativeButtonTextResId);
            bundle.PutInt(PARAMS_NEUTRAL_BUTTON_TEXT_RES_ID, neutralTextResId);
            return bundle;
        }
        
        /// <summary>
        /// Created during construction, so it posts to the looper of the thread that constructs the
        /// fragment, which need not be the thread captured in OnCreate.
        /// </summary>
        private Handler mHandler = new Handler();

        public BaseDialogFragment()
        {
            AllowStateLoss = false;
            ShouldDismiss = false;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            D.LogD("*************** OnCreate : {0}:{1}", this.Class.Name, this);

            base.OnCreate(savedInstanceState);

            // RunOnUiThread compares the calling thread against this one to decide between running
            // inline and posting.
            mUiThread = Thread.CurrentThread;

            // Saved state takes priority because it holds what OnSaveInstanceState wrote. In both
            // branches a missing id becomes -1 and a missing string becomes null.
            if (savedInstanceState != null)
            {
                mTitleResId = savedInstanceState.GetInt(PARAMS_TITLE_RES_ID, -1);
                mTitle = savedInstanceState.GetString(PARAMS_TITLE);
                mTitleImageResource = savedInstanceState.GetInt(PARAMS_TITLE_IMAGE_RES, -1);
                mPositiveButtonTextResId = savedInstanceState.GetInt(PARAMS_POSITIVE_BUTTON_TEXT_RES_ID, -1);
                mPositiveButtonText = savedInstanceState.GetString(PARAMS_POSITIVE_BUTTON_TEXT);
                mNegativeButtonTextResId = savedInstanceState.GetInt(PARAMS_NEGATIVE_BUTTON_TEXT_RES_ID, -1);
                mNegativeButtonText = savedInstanceState.GetString(PARAMS_NEGATIVE_BUTTON_TEXT);
                mNeutralButtonTextResId = savedInstanceState.GetInt(PARAMS_NEUTRAL_BUTTON_TEXT_RES_ID, -1);
                mNeutralButtonText = savedInstanceState.GetString(PARAMS_NEUTRAL_BUTTON_TEXT);
            }
            else
            {
                // Arguments must have been set, for example by NewInstance or CreateArgument, or
                // this branch fails on a null Arguments.
                mTitleResId = Arguments.GetInt(PARAMS_TITLE_RES_ID, -1);
                mTitle = Arguments.GetString(PARAMS_TITLE);
                mTitleImageResource = Arguments.GetInt(PARAMS_TITLE_IMAGE_RES, -1);
                mPositiveButtonTextResId = Arguments.GetInt(PARAMS_POSITIVE_BUTTON_TEXT_RES_ID, -1);
                mPositiveButtonText = Arguments.GetString(PARAMS_POSITIVE_BUTTON_TEXT);
                mNegativeButtonTextResId = Arguments.GetInt(PARAMS_NEGATIVE_BUTTON_TEXT_RES_ID, -1);
                mNegativeButtonText = Arguments.GetString(PARAMS_NEGATIVE_BUTTON_TEXT);
                mNeutralButtonTextResId = Arguments.GetInt(PARAMS_NEUTRAL_BUTTON_TEXT_RES_ID, -1);
                mNeutralButtonText = Arguments.GetString(PARAMS_NEUTRAL_BUTTON_TEXT);
            }
        }

        public override void OnDestroy()
        {
            D.LogD("*************** OnDestroy : {0}:{1}", this.Class.Name, this);

            base.OnDestroy();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            D.LogD("*************** OnSaveInstanceState : {0}:{1}", this.Class.Name, this);

            base.OnSaveInstanceState(outState);

            // The title image id is written back with the texts so a restart restores it.
            outState.PutInt(PARAMS_TITLE_RES_ID, mTitleResId);
            outState.PutString(PARAMS_TITLE, mTitle);
            outState.PutInt(PARAMS_TITLE_IMAGE_RES, mTitleImageResource);
            outState.PutString(PARAMS_POSITIVE_BUTTON_TEXT, mPositiveButtonText);
            outState.PutInt(PARAMS_POSITIVE_BUTTON_TEXT_RES_ID, mPositiveButtonTextResId);
            outState.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, mNegativeButtonText);
            outState.PutInt(PARAMS_NEGATIVE_BUTTON_TEXT_RES_ID, mNegativeButtonTextResId);
            outState.PutString(PARAMS_NEUTRAL_BUTTON_TEXT, mNeutralButtonText);
            outState.PutInt(PARAMS_NEUTRAL_BUTTON_TEXT_RES_ID, mNeutralButtonTextResId);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            D.LogD("*************** OnCreateView : {0}:{1}", this.Class.Name, this);

            var v = base.OnCreateView(inflater, container, savedInstanceState);

            return v;
        }

        public override void OnDestroyView()
        {
            D.LogD("*************** OnDestroyView : {0}:{1}", this.Class.Name, this);

            // Clearing the dismiss message on a retained fragment means the dialog torn down with
            // the view does not report a dismissal. OnDismiss and the dismiss handlers therefore
            // do not fire while the fragment itself survives.
            if ((Dialog != null) && this.RetainInstance) {
                Dialog.SetDismissMessage(null);
            }
            base.OnDestroyView();
        }

        public override void OnStart()
        {
            D.LogD("*************** OnStart : {0}:{1}", this.Class.Name, this);

            base.OnStart();

            // Completes a dismiss requested while detached. With an Activity now attached, Dismiss
            // and DismissAllowingStateLoss clear ShouldDismiss, so this runs only once.
            if (ShouldDismiss)
            {
                if (AllowStateLoss)
                {
                    DismissAllowingStateLoss();
                }
                else
                {
                    Dismiss();
                }
            }
        }

        public override void OnStop()
        {
            D.LogD("*************** OnStop : {0}:{1}", this.Class.Name, this);

            base.OnStop();
        }
        
        public override void OnResume()
        {
            D.LogD("*************** OnResume : {0}:{1}", this.Class.Name, this);

            base.OnResume();
        }

        public override void OnPause()
        {
            D.LogD("*************** OnPause : {0}:{1}", this.Class.Name, this);

            base.OnPause();
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            D.LogD("*************** OnDismiss : {0}:{1}", this.Class.Name, this);

            base.OnDismiss(dialog);

            // Forwards to the virtual overload so subclasses can react to dismissal with a typed
            // argument that carries this fragment's Dialog.
            OnDismiss(new DialogDismissEventArgs(this));
        }

        protected virtual void OnDismiss(DialogDismissEventArgs e)
        {
            Dismissed?.Invoke(this, e);

            DismissedEventHandler?.Invoke(this, e);
        }

        public override void Dismiss()
        {
            // When detached, the request is only recorded for OnStart. A later Dismiss overrides
            // an earlier DismissAllowingStateLoss by resetting AllowStateLoss to false.
            if (this.Activity == null)
            {
                ShouldDismiss = true;
                AllowStateLoss = false;
            }
            else
            {
                ShouldDismiss = false;
                base.Dismiss();
            }
        }

        public override void DismissAllowingStateLoss()
        {
            if (this.Activity == null)
            {
                // Sets both flags so OnStart chooses the state-loss variant.
                AllowStateLoss = ShouldDismiss = true;
            }
            else
            {
                ShouldDismiss = false;
                base.DismissAllowingStateLoss();
            }
        }

        /// <summary>
        /// Virtual so subclasses can change title resolution. Example: mTitle "Hi" with mTitleResId
        /// 5 returns "Hi"; a null mTitle with id -1 returns null; a failed resource lookup is
        /// swallowed and also returns null.
        /// </summary>
        protected virtual string GetTitle(Context context)
        {
            if (mTitle != null)
            {
                return mTitle;
            }
            else if (mTitleResId != -1)
            {
                try
                {
                    return context.GetString(mTitleResId);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// The positive, negative and neutral getters follow the same rule as GetTitle: the string
        /// first, then the id, otherwise null.
        /// </summary>
        protected string GetPositiveText(Context context)
        {
            if (mPositiveButtonText != null)
            {
                return mPositiveButtonText;
            }
            else if (mPositiveButtonTextResId != -1)
            {
                try
                {
                    return context.GetString(mPositiveButtonTextResId);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        protected string GetNegativeText(Context context)
        {
            if (mNegativeButtonText != null)
            {
                return mNegativeButtonText;
            }
            else if (mNegativeButtonTextResId != -1)
            {
                try
                {
                    return context.GetString(mNegativeButtonTextResId);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        protected string GetNeutralText(Context context)
        {
            if (mNeutralButtonText != null)
            {
                return mNeutralButtonText;
            }
            else if (mNeutralButtonTextResId != -1)
            {
                try
                {
                    return context.GetString(mNeutralButtonTextResId);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        public void RunOnUiThread(global::System.Action action)
        {
            // Called off the captured thread, the action is posted and runs later. On that thread
            // it runs at once, before this method returns.
            if (Thread.CurrentThread != mUiThread)
            {
                if (mHandler != null) mHandler.Post(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Same dispatch as the Action overload, for Java runnables.
        /// </summary>
        public void RunOnUiThread(Java.Lang.IRunnable action)
        {
            if (Thread.CurrentThread != mUiThread)
            {
                if (mHandler != null) mHandler.Post(action);
            }
            else
            {
                action.Run();
            }
        }
        
        /// <summary>
        /// 檢查Dialog物件是否已經存在
        /// </summary>
        protected bool IsDialogFragmentExisted()
        {
            // Every link from TargetFragment to its activity's fragment list is checked, so a
            // missing target or an empty list yields false.
            if (this.TargetFragment != null &&
                this.TargetFragment.Activity != null &&
                this.TargetFragment.Activity.SupportFragmentManager != null &&
                this.TargetFragment.Activity.SupportFragmentManager.Fragments != null &&
                this.TargetFragment.Activity.SupportFragmentManager.Fragments.Count > 0)
            { 
                int count = this.TargetFragment.Activity.SupportFragmentManager.Fragments.Count;
                // Walks the list from last to first and stops at the first BaseDialogFragment of
                // any subclass, which can be this fragment if it is in that list.
                while (--count >= 0)
                {
                    Android.Support.V4.App.Fragment f = this.TargetFragment.Activity.SupportFragmentManager.Fragments[count];
                    if (f != null && f is BaseDialogFragment)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Carries the Dialog of the dismissed fragment, read when the args are created inside
    /// OnDismiss.
    /// </summary>
    public class DialogDismissEventArgs : EventArgs
    {
        public IDialogInterface Dialog;

        public DialogDismissEventArgs(BaseDialogFragment fragment)
        {
            Dialog = fragment.Dialog;
        }
    }
}
