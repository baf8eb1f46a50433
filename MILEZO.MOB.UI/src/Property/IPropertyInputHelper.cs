/*
 * Helper for property rows: binds a property and its editing state to a holder, and validates them
 * into error info.
 */
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;
using MOB.Common.Error;

namespace MILEZO.MOB.UI.Property
{
    public interface IPropertyInputHelper
    {
        void Bind(
            RecyclerView.ViewHolder viewHolder,
            IObjProperty property,
            PropertyEditingState state);

        MobErrorInfo Validate(IObjProperty property, PropertyEditingState state);
    }
}
