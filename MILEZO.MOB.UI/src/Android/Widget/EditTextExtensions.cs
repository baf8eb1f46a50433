/*
 * Caps text length; SetFilters replaces any input filters already on the view.
 */
namespace Android.Widget
{
    public static class EditTextExtensions
    {
        public static void SetMaxLength(this EditText view, int maxLength)
        {
            view.SetFilters(new Android.Text.IInputFilter[] { new Android.Text.InputFilterLengthFilter(maxLength) });
        }
    }
}
