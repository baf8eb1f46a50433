/*
 * Shows a model's visible properties as the rows of an add screen. Every lookup filters the
 * property list by Metadata.Visible again, so adapter positions count only visible rows. Assigning
 * a new Datas redraws the whole list, while NotifyPropertyChanged maps property ids to visible
 * positions and redraws only those rows.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MOB.Common.Helper;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Add
{
    abstract class BaseSplitGenderAddAdapter<TData> : PropertyListAddAdapter
         where TData : class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;

        public ModelData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null value is replaced by an empty ModelData, so GetItem and
                // NotifyPropertyChanged never get a null Datas after construction.
                if (value == null)
                {
                    value = new ModelData<TData>();
                }

                // Assigning the same instance again does not redraw the list.
                if (mDatas != value)
                {
                    mDatas = value;

                    NotifyDataSetChanged();
                }
            }
        }

        public BaseSplitGenderAddAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        /// <summary>
        /// Position indexes only the visible properties. With A hidden and B, C visible, position 0
        /// returns B.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        {
            return Datas.Properties
                .Where(p => p.Metadata.Visible)
                .ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null)
                {
                    return 0;
                }

                return Datas.Properties
                    .Where(p => p.Metadata.Visible)
                    .Count();
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // An id that is hidden or unknown gives -1 and is skipped, so it causes no redraw.
                var index = Datas.Properties
                    .Where(p => p.Metadata.Visible)
                    .ToList()
                    .FindIndex(p => p.Metadata.Id == propId);

                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }
        }
    }
}
