/*
 * Adapts a ModelData of farm-model properties to the property list used when adding a record,
 * showing only visible properties as rows. It is abstract and is the shared base for the
 * per-species house-empty add adapters, which only pass their model data through.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    internal abstract class BaseHouseEmptyAddAdapter<TData> : PropertyListAddAdapter
        where TData : class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get => mDatas;
            set
            {
                // Null becomes an empty ModelData, and assigning the same instance again causes no
                // refresh.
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

        public BaseHouseEmptyAddAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount => Datas == null ? 0 : Datas.Properties.Count(p => p.Metadata.Visible);

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Finds the changed property's row among the visible properties; ids that are not
                // visible are skipped.
                int index = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }
        }
    }
}
