/*
 * Shows a model's properties in a list, counting only those whose metadata marks them visible, and
 * maps list positions and change notifications onto that visible subset.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add
{
    internal abstract class BaseMoveAddAdapter<TData> : PropertyListAddAdapter
        where TData : class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;

        public ModelData<TData> Datas
        {
            get => mDatas;
            set
            {
                // A null model becomes an empty one, so the other members can read Properties
                // without a null check.
                if (null == value)
                    value = new ModelData<TData>();

                // The object casts force a reference comparison, so assigning the same instance
                // again skips the full refresh.
                if ((object)mDatas == (object)value)
                    return;

                mDatas = value;
                NotifyDataSetChanged();
            }
        }

        public BaseMoveAddAdapter(ModelData<TData> datas)
        {
            // Going through the setter turns a null argument into an empty model and raises the
            // first refresh.
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Positions count visible properties only: with A visible, B hidden and C visible,
            // position 1 returns C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                return null == Datas ? 0 : Datas.Properties.Count(p => p.Metadata.Visible);
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // An id becomes its position among the visible properties; hidden or unknown ids
                // give -1 and raise no notification.
                var i = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);

                if (i >= 0)
                    NotifyItemChanged(i);
            }
        }
    }
}
