/*
 * Binds a row in a non-editable style through BaseItemHolder. The title is grey, the status strip
 * uses the disabled colour when the property is required, the display value is shown, and the
 * right icon is hidden.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class ReadOnlyInputHelper
        : BaseInputHelper
    {
        #region Methods

        public override void Bind(RecyclerView.ViewHolder viewHolder, IObjProperty property, PropertyEditingState state)
        {
            BaseItemHolder itemHolder = viewHolder as BaseItemHolder;

            if (state.Icon != -1)
            {
                itemHolder.ImageLeft.SetImageResource(state.Icon);
                itemHolder.ImageLeft.Visibility = Android.Views.ViewStates.Visible;
            }
            itemHolder.ItemView.ContentDescription = property.Metadata.Id;
            itemHolder.TextTitle.Text = property.Metadata.DisplayName;
            itemHolder.TextTitle.SetTextColor(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.textview_gray_normal)));
            itemHolder.Indicator.Visibility = property.Metadata.Required ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
            // The error state plays no part here. A required row always gets the disabled colour,
            // and an optional row's strip stays invisible with whatever background it had before.
            if (itemHolder.Indicator.Visibility == Android.Views.ViewStates.Visible)
            {
                itemHolder.Indicator.SetBackgroundResource(Resource.Color.cell_status_disabled);
            }
            itemHolder.TextMain.Text = property.GetDisplay();
            // The icon is set and tinted, then hidden with Gone, so it takes no space in the row.
            itemHolder.ImageRight.SetImageResource(Resource.Drawable.ico_misc_more);
            itemHolder.ImageRight.SetColorFilter(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.cell_divider)));
            itemHolder.ImageRight.Visibility = Android.Views.ViewStates.Gone;
            // MultiLine metadata lets the value wrap; otherwise the value stays on one line.
            itemHolder.TextMain.SetSingleLine(!property.Metadata.MultiLine);
        }

        #endregion
    }
}
