/*
 * Adapts a cleaning model for the add screen, showing only the properties whose metadata marks
 * them visible.
 */
using System;
using Android.Views;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System.Linq;
using MILEZO.MOB.Plugins.Houses.Core.Activities.Cleanings;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings
{
	class CleaningNewAdapter : PropertyListAddAdapter
	{
		private ModelData<LocationCleaning> mDatas;
		public ModelData<LocationCleaning> Datas
		{
			get { return mDatas; }
			set
			{
				// A null value is replaced by an empty model, so Datas is never null after the
				// constructor runs.
				if (value == null)
				{
					value = new ModelData<LocationCleaning>();
				}
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		public CleaningNewAdapter(ModelData<LocationCleaning> data, CleaningAddController controller)
		{
			Datas = data;
		}

		protected override IObjProperty GetItem(int position)
		{
			// Positions count visible properties only: with visible A, hidden B and visible C,
			// position 1 yields C.
			return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
		}

		public override int ItemCount
		{
			get 
			{
				if (Datas != null)
				{
					return Datas.Properties.Count(p => p.Metadata.Visible);
				}
				return 0;
			}
		}
	}
}
