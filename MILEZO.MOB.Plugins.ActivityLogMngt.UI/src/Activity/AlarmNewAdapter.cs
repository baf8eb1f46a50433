/*
 * Supplies the properties of a new farm alarm to a property list. Only properties whose metadata
 * is Visible count as rows, so ItemCount and positions both refer to that filtered sequence.
 * Assigning null to Datas substitutes an empty model, and any new instance notifies the list to
 * redraw.
 */
using System.Linq;
using Android.Content.PM;
using Android.Views;
using MILEZO.MOB.Data.Farms.Activities;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Alarms;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
	class AlarmNewAdapter : PropertyListAddAdapter
	{
		#region Properties

		private ModelData<FarmAlarm> mDatas;
		public ModelData<FarmAlarm> Datas
		{
			get { return mDatas; }
			set
			{
				if (value == null)
				{
					value = new ModelData<FarmAlarm>();
				}

				if (mDatas != value)
				{
					mDatas = value;

					NotifyDataSetChanged();
				}
			}
		}

		#endregion

		public AlarmNewAdapter(ModelData<FarmAlarm> data,AlarmAddController controller,string houseId)
		{
			Datas = data;
		}

		protected override IObjProperty GetItem(int position)
		{
			// The filter runs again on every call. For example, with properties A (hidden), B and
			// C visible, position 1 returns C.
			return Datas.Properties.Where(p => p.Metadata.Visible)
					.ElementAt(position);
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
