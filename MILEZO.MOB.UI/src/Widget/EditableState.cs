/*
 * Display states for editable widgets, from normal through disabled.
 */
namespace MILEZO.MOB.UI.Widget
{
    public enum EditableState
    {
        Normal,
        Focus,
        Valid,
        Invalid,
        Disabled
    }
}
