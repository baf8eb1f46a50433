/*
 * Feeds a property list with only the visible properties of a power failure model; both the count
 * and the positions are computed over the same filtered sequence, so they agree.
 */
using System.Linq;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.PowerFailures;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    class PowerFailureNewAdapter : PropertyListAddAdapter
	{
		private ModelData<FarmPowerFailure> mDatas;

		public ModelData<FarmPowerFailure> Datas
		{
			get => mDatas;
			set
			{
				// A null assignment becomes a new empty model, which counts as a change and
				// refreshes the list.
				if(value == null)
				{
					value = new ModelData<FarmPowerFailure>();
				}

				if(mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		public PowerFailureNewAdapter(ModelData<FarmPowerFailure> data, PowerFailureAddController controller,
			string houseId)
		{
			Datas = data;
        }

		protected override IObjProperty GetItem(int position)
		{
            // Position indexes the visible properties only: with properties [hidden A, visible B,
            // visible C], ItemCount is 2 and position 0 returns B.
            return Datas.Properties.Where(p => p.Metadata.Visible == true).ElementAt(position);
		}

		public override int ItemCount => Datas != null ? Datas.Properties.Where(p => p.Metadata.Visible == true).Count() : 0;
	}
}
