/*
 * Sets a header row's only text to the property's DisplayCategory rather than its DisplayName. It
 * expects a HeaderItemHolder and ignores the editing state.
 */
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class HeaderInputHelper
        : BaseInputHelper
    {
        #region Methods

        public override void Bind(RecyclerView.ViewHolder viewHolder, IObjProperty property, PropertyEditingState state)
        {
            HeaderItemHolder itemHolder = viewHolder as HeaderItemHolder;
            itemHolder.TextTitle.Text = property.Metadata.DisplayCategory;
        }

        #endregion
    }
}
