/*
 * Binds a text-entry row: the title, a required and error strip, and an edit field set from the
 * string property's length limit, multiline flag and current value. It expects a StringItemHolder
 * and a property that implements ITypeStringObjProperty.
 */
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class StringInputHelper
        : BaseInputHelper
    {
        #region Methods

        public override void Bind(RecyclerView.ViewHolder viewHolder, IObjProperty property, PropertyEditingState state)
        {
            StringItemHolder itemHolder = viewHolder as StringItemHolder;

            ITypeStringObjProperty prop = property as ITypeStringObjProperty;

            if (state.Icon != -1)
            {
                itemHolder.ImageLeft.SetImageResource(state.Icon);
                itemHolder.ImageLeft.Visibility = Android.Views.ViewStates.Visible;
            }
            itemHolder.TextTitle.Text = property.Metadata.DisplayName;
            itemHolder.Indicator.Visibility = property.Metadata.Required ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
            itemHolder.EditText.SetContentDescription(property.Metadata.Id);
            itemHolder.EditText.SetMaxLength(prop.Max);
            // The display name serves as both the title and the hint, so an empty field still
            // shows what it is for.
            itemHolder.EditText.Hint = property.Metadata.DisplayName;
            // IsEmptyValue decides, not the display string, so an empty value always leaves the
            // field blank and the hint showing. If the holder is already initialized, assigning
            // Text also raises TextChanged.
            itemHolder.EditText.Text = property.IsEmptyValue() ? string.Empty : property.GetDisplay();
            itemHolder.EditText.SingleLine = !property.Metadata.MultiLine;
            if (state.HasError)
            {
                itemHolder.Indicator.SetBackgroundResource(Resource.Color.cell_status_error);
            }
            else
            {
                itemHolder.Indicator.SetBackgroundResource(Resource.Color.cell_status_success);
            }
        }

        #endregion
    }
}
