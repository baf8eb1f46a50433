using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property.Holder;
using MOB.Common.Error;
using Android.Text;

namespace MILEZO.MOB.UI.Property
{
	/// <summary>
	/// the base class of the input helper, 
	/// The property view helper is used for 
	/// binding and validation, this base will assist to generic behavior
	/// of input helpers
	/// </summary>
	public abstract class BaseInputHelper : IPropertyInputHelper
	{
		/// <summary>
		/// Generic BaseInput bind method which indicates how to bind the view when the view is shwon in the list
		/// or a popup window
		/// </summary>
		/// <param name="viewHolder">the actual view to bind</param>
		/// <param name="property">the property to bind</param>
		/// <param name="state">the propert edit state of the binding</param>
		public virtual void Bind(RecyclerView.ViewHolder viewHolder, IObjProperty property, PropertyEditingState state)
		{
			// This assumes a BaseItemHolder. Any other holder type gives null and the next access
			// throws.
			var holder = viewHolder as BaseItemHolder;
			// An icon of -1 means none. The image is shown but never hidden again here, so a
			// recycled row can keep an icon from another property.
			if (state.Icon != -1)
			{
				holder.ImageLeft.SetImageResource(state.Icon);
				holder.ImageLeft.Visibility = Android.Views.ViewStates.Visible;
			}
			holder.ItemView.ContentDescription = property.Metadata.Id;
			holder.TextTitle.Text = property.Metadata.DisplayName;
			// Invisible, rather than Gone, keeps the indicator's space so that titles line up
			// whether or not the field is required.
			holder.Indicator.Visibility = property.Metadata.Required ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
			// The colour follows state.HasError, which the preceding Validate call sets. The
			// colour is shown even when IsShowErrorMessage is false.
			if (state.HasError)
			{
				holder.Indicator.SetBackgroundResource(Resource.Color.cell_status_error);
			}
			else
			{
				holder.Indicator.SetBackgroundResource(Resource.Color.cell_status_success);
			}
			holder.TextMain.Text = property.GetDisplay();
			holder.ImageRight.SetImageResource(Resource.Drawable.ico_misc_more);
			holder.ImageRight.SetColorFilter(new Color(ContextCompat.GetColor(holder.ItemView.Context, Resource.Color.cell_divider)));
		}
		/// <summary>
		/// the generic Base input validation method which indicates how to validate the property data
		/// within a given validation state
		/// </summary>
		/// <param name="property">the property to validate</param>
		/// <param name="state">the property edit state of the binding</param>
		/// <returns></returns>
		public virtual MobErrorInfo Validate(IObjProperty property, PropertyEditingState state)
		{
			// The result is kept on the shared state so that binds after this one read the same
			// error without validating again.
			state.ErrorInfo = property.Validate();
			return state.ErrorInfo;
		}

	}
}
