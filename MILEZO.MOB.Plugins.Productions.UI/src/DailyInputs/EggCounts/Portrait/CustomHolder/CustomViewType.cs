using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.CustomHolder
{
    /// <summary>
    /// Row types that the egg count adapters create and bind themselves: the base property
    /// adapter creates no holder for them.
    /// </summary>
    public enum CustomViewType
    {
        CustomHeader = ViewType.Custom
    }

    /// <summary>
    /// Row types of the egg count edit list: category headers use the adapter's own header row,
    /// and properties the user may not edit use the base read-only row.
    /// </summary>
    public enum PropertyViewType
    {
        Header = CustomViewType.CustomHeader,
        ReadOnlyPropertyRow = ViewType.ReadOnly
    }
}
