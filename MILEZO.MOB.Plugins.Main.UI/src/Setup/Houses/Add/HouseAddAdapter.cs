/*
 * Feeds a property list for adding a Location. Only properties whose metadata is marked Visible
 * are shown. GetItem and ItemCount use the same Visible filter, so positions line up. Replacing
 * Datas with a new model refreshes the whole list.
 */
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System;
using System.Linq;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Add
{
    internal class HouseAddAdapter : PropertyListAddAdapter
    {
        private ModelData<Location> mDatas;
        public ModelData<Location> Datas
        {
            get { return mDatas; }
            set
            {
                // A null value is replaced by an empty model, so the other members never see a
                // null Datas.
                if (value == null)
                {
                    value = new ModelData<Location>();
                }

                // The list is only refreshed when a different model instance is set. Assigning the
                // same reference again does nothing.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public HouseAddAdapter(ModelData<Location> data)
        {
            this.Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position counts visible properties only. For example, with [A visible, B hidden, C
            // visible], position 1 returns C.
            return this.Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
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
