/*
 * Feeds a RecyclerView with only the properties of a ModelData whose metadata is marked visible,
 * so each position the adapter reports is an index into that filtered sequence. Setting Datas
 * swaps in a new model and redraws every row. NotifyPropertyChanged turns property ids into
 * visible positions and redraws only those rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.OS;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MOB.Common.Data;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities;
using MILEZO.MOB.Core;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Add
{
    abstract class BaseLitterQualityAddAdapter<TData> : PropertyListAddAdapter
        where TData : class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get
            {
                return this.mDatas;
            }
            set
            {
                // A null assignment is replaced by an empty ModelData, so after any set Datas is
                // never null.
                if (value == null)
                {
                    value = new ModelData<TData>();
                }
                // Assigning the same instance again does not trigger a full redraw.
                if (this.mDatas != value)
                {
                    this.mDatas = value;
                    base.NotifyDataSetChanged();
                }
            }
        }

        public BaseLitterQualityAddAdapter(ModelData<TData> datas)
        {
            this.Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The same visible filter as ItemCount must be used here, or positions would drift:
            // with properties A (hidden), B and C (visible), position 1 resolves to C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (this.Datas == null)
                {
                    return 0;
                }
                return Datas.Properties.Where(p => p.Metadata.Visible).Count();
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // The visible list is rebuilt for each id. An id that is hidden or unknown gives
                // -1 and is skipped, so only rows on screen are refreshed.
                var position = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (position >= 0)
                {
                    base.NotifyItemChanged(position);
                }
            }
        }
    }
}
