/*
 * Binds a row through the shared BaseItemHolder with an optional left icon, the title, a value
 * text and a tinted "more" icon on the right. Unlike the other rows, its status strip is always
 * Invisible, whatever the Required flag or the error state. The value text collapses when there is
 * nothing to show.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class NodeInputHelper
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
            itemHolder.TextTitle.Text = property.Metadata.DisplayName;
            itemHolder.Indicator.Visibility = Android.Views.ViewStates.Invisible;
            string display = property.GetDisplay();

            // A null or empty display string collapses TextMain with Gone, so an unset property
            // shows only its title. Visibility is set in both branches because the holder may be
            // reused.
            if (string.IsNullOrEmpty(display))
            {
                itemHolder.TextMain.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                itemHolder.TextMain.Visibility = Android.Views.ViewStates.Visible;
                itemHolder.TextMain.Text = display;
            }

            itemHolder.ItemView.ContentDescription = property.Metadata.Id;
            itemHolder.ImageRight.SetImageResource(Resource.Drawable.ico_misc_more);
            itemHolder.ImageRight.SetColorFilter(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.cell_divider)));
        }

        #endregion
    }
}
