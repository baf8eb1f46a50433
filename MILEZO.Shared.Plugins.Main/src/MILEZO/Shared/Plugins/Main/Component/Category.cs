/*
 * Component categories, with integer values fixed explicitly from zero through two.
 */
namespace MILEZO.Shared.Plugins.Main.Component
{
    public enum Category
    {
        Feed = 0,
        Additive = 1,
        Mineral = 2
    }
}
