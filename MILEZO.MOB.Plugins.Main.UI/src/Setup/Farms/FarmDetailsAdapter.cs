/*
 * Feeds a list of farm properties to an editable property list, showing only properties whose
 * metadata marks them visible. Item counts and positions both come from that filtered sequence.
 * Edits are recorded as dirty on the farm data, the row layout depends on whether the user may
 * create or delete farms, and validating the name or timezone row reports through
 * PropertyStateUpdated whether any row is in error.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MOB.Common.Error;
using System;
using System.Linq;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using System.Runtime.CompilerServices;
using Android.OS;
using Android.Runtime;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Farms
{
	internal class FarmDetailsAdapter : PropertyListEditAdapter
	{
		private  ModelData<Farm> mDatas;
		public  ModelData<Farm> Datas {
			get { return mDatas; }
			// A null assignment is replaced by an empty ModelData, so GetItem and SetPropertyDirty
			// always have an object to work with.
			set
			{
				if(value == null)
				{
					value = new ModelData<Farm>();
				}

				
				mDatas = value;
				NotifyDataSetChanged();
			}
		}

		public  override int  ItemCount {
			get
			{
				if(Datas != null)
				{
					// Uses the same visibility filter as GetItem, so positions run over visible
					// properties only; with properties A (visible), B (hidden), C (visible), the
					// count is 2 and position 1 is C.
					return Datas.Properties.Count(p => p.Metadata.Visible);
				}

				return 0;
			}
		}
		
		protected override IObjProperty GetItem(int position)
		{
			return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
		}


		protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
		{
			// The farm data tracks changes by metadata id, so the change is recorded there before
			// the base adapter updates its own row state.
			Datas.SetDirty(property.Metadata.Id);

			base.SetPropertyDirty(property, isDirty);
		}

		protected override int GetItemViewType(int position, IObjProperty property)
		{
			if(MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM))
			{
				return base.GetItemViewType(position, property);
			} else {
				// Without the create/delete permission every row gets the fixed view type 12
				// instead of the type the base adapter would pick.
				return 12;	
			}
		}

		/// <summary>
		/// Raised with true when no row is in error, false otherwise.
		/// </summary>
		public event Action<bool> PropertyStateUpdated;

		public override MobErrorInfo Validate(int position)
		{
			var error = base.Validate(position);

			IObjProperty property = GetItem(position);
			if (property.Metadata.Id == Data.Farms.Property.NameProperty.METADATA_ID ||
				property.Metadata.Id == Data.Farms.Property.TimezoneIdProperty.METADATA_ID)
			{
				// Checks every tracked row state, not just this position, so the flag reflects the
				// whole form after this row's base validation.
				var isFail = ViewStates.Values.Any(v => v.HasError);

				if(PropertyStateUpdated != null)
				{
					PropertyStateUpdated(!isFail);
				}
			}
			
			return error;
		}
	}
}
