/*
 * Overrides Bind with an empty body, so binding a divider row leaves its view untouched.
 */
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class DividerInputHelper
        : BaseInputHelper
    {
        public override void Bind(RecyclerView.ViewHolder viewHolder, IObjProperty property, PropertyEditingState state)
        {
            // Nothing
        }
    }
}
