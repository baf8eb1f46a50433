using Android.Views;

namespace MILEZO.MOB.UI
{
    /// <summary>
    /// Top-level screen with side menus: the home button opens the left menu instead of going
    /// back. A side the subclass does not provide stays empty and locked closed.
    /// </summary>
    public abstract class SlideOutFragment : ActionBarFragment, ISlidableFragment
    {
        public override bool CanPrevious => false;

        public virtual View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            return null;
        }

        public virtual void OnLeftMenuDestroyView()
        {
        }

        public virtual View OnRightMenuCreateView(LayoutInflater inflater)
        {
            return null;
        }

        public virtual void OnRightMenuDestroyView()
        {
        }
    }
}
