/*
 * Base activity that swaps BaseFragment instances in the container given by ContainerResourceId
 * and exposes the support fragment manager's back-stack pops.
 */
using Android.Support.V4.App;

namespace MILEZO.MOB.UI
{
    public abstract class MultiFragmentActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Replaces the fragment in the container and adds the transaction to the back stack.
        /// </summary>
        protected void AddToBackStack(BaseFragment newFragment, string name = null)
        {
            FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();

            transaction.Replace(ContainerResourceId, newFragment, name);
            // The back stack entry is unnamed, and name only tags the fragment, so
            // PopBackstack(string, flags) cannot find entries added here by that name.
            transaction.AddToBackStack(null);
            transaction.Commit();
        }

        protected void PopBackstack()
        {
            SupportFragmentManager.PopBackStack();
        }

        protected void PopBackstack(int idValue, int flags)
        {
            SupportFragmentManager.PopBackStack(idValue, flags);
        }

        protected void PopBackstack(string nameValue, int flags)
        {
            SupportFragmentManager.PopBackStack(nameValue, flags);
        }
    }
}
