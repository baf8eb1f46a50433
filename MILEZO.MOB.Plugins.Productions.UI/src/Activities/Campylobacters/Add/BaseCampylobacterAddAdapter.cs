/*
 * Shows only the properties whose metadata is marked visible. Positions count visible properties
 * only, so GetItem, ItemCount and NotifyPropertyChanged each filter Properties the same way.
 * Setting Datas turns null into an empty ModelData and redraws the whole list only when the
 * reference changes.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.UI.Property;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add
{
    abstract class BaseCampylobacterAddAdapter<TData> : PropertyListAddAdapter
        where TData : class, IFarmModel, new()
    {
        ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                if (value == null)
                    value = new ModelData<TData>();

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseCampylobacterAddAdapter(ModelData<TData> datas)
        {
            this.Datas = datas;
        }

        protected override IObjProperty GetItem(int position) => Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);

        public override int ItemCount => Datas?.Properties.Where(p => p.Metadata.Visible).Count() ?? 0;

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (string propId in propChangedList)
            {
                // The index is a position among visible properties. For example, if the second
                // property is hidden, the third property's id gives index 1. Ids of hidden or
                // unknown properties give -1 and are skipped.
                var index = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }
        }
    }
}
