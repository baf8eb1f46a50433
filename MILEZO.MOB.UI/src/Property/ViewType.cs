/*
 * Row view types for property lists; Header is 0 and the others follow in declared order.
 */
namespace MILEZO.MOB.UI.Property
{
    public enum ViewType
    {
        Header,

        String,
        Numeric,
        NumericV2,
        Object,
        Enum,
        Boolean,
        Date,
        DateTime,
        Time,

        Node,
        Address,

        ReadOnly,

        Custom,

        Divider
    }
}
