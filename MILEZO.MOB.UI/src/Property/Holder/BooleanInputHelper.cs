/*
 * Binds a switch row from a boolean-typed property and its editing state. It sets an optional left
 * icon, the title, a required and error strip, the switch state and a description text. It expects
 * a BooleanItemHolder and a property that implements ITypeBooleanObjProperty.
 */
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class BooleanInputHelper
        : BaseInputHelper
    {
        #region Methods

        public override void Bind(RecyclerView.ViewHolder viewHolder, IObjProperty property, PropertyEditingState state)
        {
            BooleanItemHolder itemHolder = viewHolder as BooleanItemHolder;

            // When Icon is -1, this method leaves ImageLeft's image and visibility as they were.
            if (state.Icon != -1)
            {
                itemHolder.ImageLeft.SetImageResource(state.Icon);
                itemHolder.ImageLeft.Visibility = Android.Views.ViewStates.Visible;
            }
            itemHolder.ItemView.ContentDescription = property.Metadata.Id;
            itemHolder.TextTitle.Text = property.Metadata.DisplayName;
            itemHolder.Indicator.Visibility = property.Metadata.Required ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
            if (state.HasError)
            {
                itemHolder.Indicator.SetBackgroundResource(Resource.Color.cell_status_error);
            }
            else
            {
                itemHolder.Indicator.SetBackgroundResource(Resource.Color.cell_status_success);
            }

            ITypeBooleanObjProperty prop = property as ITypeBooleanObjProperty;
            // A null BoolValue shows as unchecked, so an unset property reads as off. If the
            // holder is already initialized, setting Checked to a new state also raises
            // CheckedChange.
            itemHolder.Switch.Checked = prop.BoolValue == null ? false : prop.BoolValue.Value;
            itemHolder.TextDesc.Text = prop.GetDisplay();
        }

        #endregion
    }

}
