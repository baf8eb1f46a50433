/*
 * Feeds the visible properties of a new feed order to a RecyclerView. It uses the same
 * visible-only position mapping as the edit adapter but has no custom rows, so
 * PropertyListAddAdapter creates and binds every row. Setting Datas redraws all rows, and
 * NotifyPropertyChanged refreshes only the rows for the ids it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Text;

using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Common.Controls;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
	class NewOrderAdapter : PropertyListAddAdapter
	{
        private FeedOrderObjectData mDatas;
        public FeedOrderObjectData Datas
        {
            get { return mDatas; }
            set
            {
                if (value == null)
                    value = new FeedOrderObjectData();
                mDatas = value;
                NotifyDataSetChanged();
            }
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position indexes the visible properties only, so hidden entries in PropertyList
            // never take a row.
            return Datas.PropertyList.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount 
        {
            get 
            { 
                if(Datas != null)
                    return Datas.PropertyList.Count(p => p.Metadata.Visible);
                return 0;
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            if (Datas == null)
                return;

            foreach (var propId in propChangedList)
            {
                // Ids of hidden or unknown properties give -1 and are ignored. A duplicate id
                // refreshes only its first visible row.
                var index = Datas.PropertyList.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }

        }
    }
}
