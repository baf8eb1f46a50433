/*
 * Lists the properties of a new record that are marked visible; each position indexes into that
 * filtered sequence.
 */
using System.Linq;

using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests
{
	internal class EmergencyPowerSupplyTestNewAdapter : PropertyListAddAdapter
	{
        private ModelData<LocationEmergencyPowerSupplyTest> mDatas;
        public ModelData<LocationEmergencyPowerSupplyTest> Datas
		{
            get { return mDatas; }
            set
            {
                // Null becomes an empty model, so ItemCount and GetItem always have a Properties
                // collection to filter.
                if (value == null)
                {
                    value = new ModelData<LocationEmergencyPowerSupplyTest>();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public EmergencyPowerSupplyTestNewAdapter(ModelData<LocationEmergencyPowerSupplyTest> data)
        {
            Datas = data;
		}

		protected override IObjProperty GetItem(int position)
		{
            // Positions count visible properties only; with properties [visible, hidden, visible],
            // position 1 returns the third property.
            return Datas.Properties.Where(p => p.Metadata.Visible == true).ElementAt(position);
		}

        /// <summary>
        /// Uses the same filter as GetItem, so every position from 0 to ItemCount - 1 resolves to a
        /// visible property.
        /// </summary>
        public override int ItemCount { get { return Datas != null ? Datas.Properties.Where(p => p.Metadata.Visible == true).Count() : 0; } }
    }
}
