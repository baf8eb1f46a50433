/*
 * Right-menu row view types: header rows are 0 and menu rows are 1.
 */
namespace MILEZO.MOB.UI.Common.Controls.RightMenu
{
    public enum RightMenuViewType
    {
        Header = 0,
        MenuRow = 1
    }
}
