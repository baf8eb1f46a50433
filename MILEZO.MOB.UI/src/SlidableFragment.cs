/*
 * Fragment contracts. Action bar fragments expose search and back-navigation flags, icons and a
 * title. Slidable fragments also create, from an inflater, and tear down views for left and right
 * side menus. SlideOutType names the two sides.
 */
using Android.Views;

namespace MILEZO.MOB.UI
{
    public interface IActionBarFragment
    {
        bool HasSearch { get; }
        bool CanPrevious { get; }
        int HomeIndicatorIcon { get; }
        int ActionBarIcon { get; } 
        string ActionBarTitle { get; }
    }

    public enum SlideOutType
    {
        Left,
        Right
    }

    public interface ISlidableFragment : IActionBarFragment
    {
        View OnLeftMenuCreateView(LayoutInflater inflater);

        void OnLeftMenuDestroyView();

        View OnRightMenuCreateView(LayoutInflater inflater);

        void OnRightMenuDestroyView();
    }
}
