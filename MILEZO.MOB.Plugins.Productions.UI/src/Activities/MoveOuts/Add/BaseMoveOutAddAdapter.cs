/*
 * Presents a move-out's visible properties as list rows for the add screen. Properties whose
 * Metadata.Visible is false are skipped when counting rows, fetching a row and mapping a changed
 * property to a row. A position therefore counts visible properties only. The Datas setter turns
 * null into an empty ModelData and redraws the list only when the new value differs from the
 * current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add
{
    internal abstract class BaseMoveOutAddAdapter<TData> : PropertyListAddAdapter
        where TData: class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get { return mDatas; }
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

        public BaseMoveOutAddAdapter(ModelData<TData> datas)
        {
            this.Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get { return Datas == null? 0 : Datas.Properties.Count(p => p.Metadata.Visible); }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Indexes within the visible list, matching GetItem. For example, with A visible,
                // B hidden and C visible, a change to C refreshes position 1; ids that are hidden
                // or unknown give -1 and are skipped.
                var i = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (i >= 0)
                {
                    NotifyItemChanged(i);
                }
            }
        }
    }

}
