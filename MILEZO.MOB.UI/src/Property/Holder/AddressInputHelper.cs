/*
 * Fills an address row's views from an address-typed property and its editing state. The title and
 * identity come from the metadata, and a status strip shows the required and error state. An edit
 * icon is hidden for read-only properties. The name, two address lines and contact details each
 * sit beside an icon tinted in the divider colour. Bind only assigns values to views that
 * AddressItemHolder's constructor has already looked up, and the contact-name block is the one
 * part that can collapse completely.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class AddressInputHelper
        : BaseInputHelper
    {
        /// <summary>
        /// Expects an AddressItemHolder and a property that also implements
        /// ITypeAddressObjProperty. Both are reached through as casts with no null check, so a
        /// mismatched pair fails at its first member access.
        /// </summary>
        public override void Bind(RecyclerView.ViewHolder viewHolder, IObjProperty property, PropertyEditingState state)
        {
            AddressItemHolder itemHolder = viewHolder as AddressItemHolder;
            // The property Id becomes the row's content description, which lets each row be told
            // apart by Id.
            itemHolder.ItemView.ContentDescription = property.Metadata.Id;
            itemHolder.TextTitle.Text = property.Metadata.DisplayName;
            // Invisible, unlike Gone, keeps the strip's space, so the row layout does not shift
            // between required and optional properties.
            itemHolder.Indicator.Visibility = property.Metadata.Required ? ViewStates.Visible : ViewStates.Invisible;
            itemHolder.TitleLayout.Enabled = !property.Metadata.ReadOnly;
            // The colour is set on every bind whether or not the strip is visible, so a reused
            // holder never keeps the previous row's colour.
            if (state.HasError)
            {
                itemHolder.Indicator.SetBackgroundResource(Resource.Color.cell_status_error);
            }
            else
            {
                itemHolder.Indicator.SetBackgroundResource(Resource.Color.cell_status_success);
            }

            ITypeAddressObjProperty prop = property as ITypeAddressObjProperty;
            itemHolder.ImageRight.SetImageResource(Resource.Drawable.ico_barbutton_edit_enabled);
            itemHolder.ImageRight.SetColorFilter(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.cell_divider)));
            // Gone removes the edit icon and its space, while the status strip above only turns
            // Invisible.
            itemHolder.ImageRight.Visibility = prop.Metadata.ReadOnly ? ViewStates.Gone : ViewStates.Visible;

            itemHolder.ImageAddress.SetImageResource(Resource.Drawable.ico_input_location);
            itemHolder.ImageAddress.SetColorFilter(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.cell_divider)));
            itemHolder.TextName.Text = prop.GetNameDisplay();
            itemHolder.TextAddress1.Text = prop.GetAddress1Display();
            itemHolder.TextAddress2.Text = prop.GetAddress2Display();

            // Both branches set visibility because holders are reused: a row without a contact
            // name must hide a layout that an earlier bind may have shown.
            if (prop.HasContactName)
            {
                itemHolder.ContactNameLayout.Visibility = ViewStates.Visible;
                itemHolder.ImageContactName.SetImageResource(Resource.Drawable.ico_input_human);
                itemHolder.TextContactName.Text = prop.GetContactNameDisplay();
                itemHolder.ImageContactName.SetColorFilter(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.cell_divider)));
            }
            else
            {
                itemHolder.ContactNameLayout.Visibility = ViewStates.Gone;
            }

            itemHolder.TextContactNumber.Text = prop.GetContactNumberDisplay();
            itemHolder.ImageContactNumber.SetImageResource(Resource.Drawable.ico_input_phone);
            itemHolder.ImageContactNumber.SetColorFilter(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.cell_divider)));

            itemHolder.TextContactEmail.Text = prop.GetContactEmailDisplay();
            itemHolder.ImageContactEmail.SetImageResource(Resource.Drawable.ico_input_email);
            itemHolder.ImageContactEmail.SetColorFilter(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, Resource.Color.cell_divider)));
        }
    }
}
