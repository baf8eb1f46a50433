/*
 * Two directions, Left 0 and Right 1, so an unset value is Left.
 */
namespace MILEZO.Shared.Core.Units
{
    public enum UnitDirection
    {
        Left = 0,
        Right = 1
    }
}
