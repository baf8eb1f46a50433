/*
 * Binds a feed order's properties to a list, showing only those whose metadata is visible.
 * GetItem, ItemCount and NotifyPropertyChanged all count the visible properties in the same order,
 * so a position means the same row in each.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
    class EditOrderAdapter : PropertyListEditAdapter
    {
        private FeedOrderObjectData mDatas;
        public FeedOrderObjectData Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // A null order becomes an empty one, so Datas is not null after any assignment,
                // and the whole list is redrawn.
                if (value == null) value = new FeedOrderObjectData();
                mDatas = value;
                NotifyDataSetChanged();
            }
        }

        protected override IObjProperty GetItem(int position)
        {
            return Datas.PropertyList.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.PropertyList.Where(p => p.Metadata.Visible).Count();
                }

                return 0;
            }
        }     

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            if (Datas == null) return;

            foreach (string propId in propChangedList)
            {
                // Property IDs are mapped to rows among the visible properties only. For
                // properties A (visible), B (hidden) and C (visible), ID C maps to row 1, and B
                // gives -1, which is skipped.
                int index = Datas.PropertyList.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    base.NotifyItemChanged(index);
                }
            }
        }
    }
}
