/*
 * Base fragment that reports action bar changes to its host activity. Title updates reach the
 * activity only when it implements IActionBarListener, and subclasses override the icon and
 * navigation properties.
 */
namespace MILEZO.MOB.UI
{
    public abstract class ActionBarFragment : BaseFragment, IActionBarFragment
    {
        public interface IActionBarListener
        {
            void ActionTitleChanged(IActionBarFragment actionBarFragment, string title);
        }

        private IActionBarListener mListener;

        private string mActionBarTitle;

        public virtual bool HasSearch => false;

        public virtual bool CanPrevious => true;

        public virtual int HomeIndicatorIcon
        {
            get
            {
                // CanPrevious defaults to true, so the home icon appears only when a subclass
                // makes both HasSearch and CanPrevious false.
                if (HasSearch || CanPrevious)
                {
                    return Resource.Drawable.ico_barbutton_back;
                }
                return Resource.Drawable.ico_barbutton_home;
            }
        }

        public virtual int ActionBarIcon => -1;

        public virtual string ActionBarTitle
        {
            get => mActionBarTitle;
            set
            {
                mActionBarTitle = value;
                mListener?.ActionTitleChanged(this, mActionBarTitle);
            }
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);

            // Stays null when the host does not implement the interface; title changes are then
            // stored but not reported.
            mListener = context as IActionBarListener;
        }
    }
}
