/*
 * Supplies the rows for the new-record list from the visible properties of one model data object.
 * Both the count and the item lookup filter Properties by Metadata.Visible, so hidden properties
 * get no row and positions count only visible ones. For example, with properties A visible, B
 * hidden and C visible, ItemCount is 2 and position 1 maps to C.
 */
using System;
using System.Linq;

using Android.Views;

using MILEZO.MOB.Plugins.Houses.Core.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;


namespace MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems
{
    class CleaningDrinkingSystemNewAdapter : PropertyListAddAdapter
    {
        public ModelData<LocationCleaningDrinkingSystem> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // Null is replaced by an empty model data, so Datas is never null once the
                // constructor has run.
                if (value == null)
                {
                    value = new ModelData<LocationCleaningDrinkingSystem>();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    // Any real change redraws every row.
                    NotifyDataSetChanged();
                }
            }
        }
        ModelData<LocationCleaningDrinkingSystem> mDatas;

        public CleaningDrinkingSystemNewAdapter(ModelData<LocationCleaningDrinkingSystem> data, CleaningDrinkingSystemAddController controller) : base()
        {
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The filter runs again on each call and walks the list up to the requested visible
            // item.
            return Datas.Properties.Where(p => { return p.Metadata.Visible; }).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.Properties.Count(p => { return p.Metadata.Visible; });
                }
                return 0;
            }
        }
    }
}
