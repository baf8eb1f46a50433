/*
 * Shows the visible properties of one ModelData as rows of a property edit list. Positions, the
 * item count and change notifications all work on the same visible-only filter. Marking a property
 * dirty also marks it in the data. Without broiler write permission, every row uses view type 12
 * instead of the base view type.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using System.Linq;
using System;
using MILEZO.MOB.Data.Permissions;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit
{
	class BaseLitterQualityEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, IFarmModel, new()
    {
        ModelData<TData> mDatas;

		public ModelData<TData> Datas
		{
			get => mDatas;
			// A null value becomes an empty ModelData, so the getter never returns null. The list
			// is refreshed only when the reference actually changes.
			set
			{
				if (value == null)
				{
                    value = new ModelData<TData>();
				}				
				if (mDatas != value)
				{
                    mDatas = value;
                    NotifyDataSetChanged();
				}
			}
		}

		public BaseLitterQualityEditAdapter(ModelData<TData> datas)
		{
			Datas = datas;

		}

		protected override IObjProperty GetItem(int position)
		{
            // Position counts only visible properties. If Properties holds hidden, visible,
            // visible, then position 0 is the second property. This must match the filter in
            // ItemCount.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
		}

		public override int ItemCount
			=> (Datas==null) ? 0 : Datas.Properties.Where(p => p.Metadata.Visible).Count();

		protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
		{
			Datas.SetDirty(property.Metadata.Id);
			base.SetPropertyDirty(property, isDirty);
		}

		protected override int GetItemViewType(int position, IObjProperty property)
		{
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                return base.GetItemViewType(position, property);		
            }			
			return 12;

		}

		public override void NotifyPropertyChanged(List<string> propChangedList)
		{
			foreach (var propId in propChangedList)
			{
				// The index is taken from the same visible-only list, so it equals the adapter
				// position. A hidden or unknown id gives -1 and is skipped.
				var index = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
				if (index >=0)
				{
					NotifyItemChanged(index);
				}
			}
		}
	}
}
