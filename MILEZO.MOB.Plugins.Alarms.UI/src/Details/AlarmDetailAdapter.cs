/*
 * Lists one alarm's properties for a recycler view and filters them to those whose metadata is
 * visible on every count and lookup. Assigning Datas swaps null for an empty ModelData and
 * refreshes the list only when a different instance is set.
 */
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Alarms.UI.Details
{
    /// <summary>
    /// The visible properties of one alarm, each as a read-only row: alarms come from the device
    /// and are not edited on the phone.
    /// </summary>
    internal class AlarmDetailAdapter : PropertyListEditAdapter
    {
        private ModelData mDatas;
        public ModelData Datas
        {
            get { return mDatas; }
            set
            {
                // Null becomes an empty model so the Linq queries below never run on null.
                if (value == null)
                {
                    value = new ModelData();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public AlarmDetailAdapter(ModelData datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Positions index the visible subset, as ItemCount does: with properties [visible,
            // hidden, visible], position 1 yields the third.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get { return Datas.Properties.Count(p => p.Metadata.Visible); }
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            return (int)ViewType.ReadOnly;
        }
    }
}
