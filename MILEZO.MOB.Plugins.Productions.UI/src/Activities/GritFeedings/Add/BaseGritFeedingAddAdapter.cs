/*
 * Shows the visible properties of a new grit feeding model as rows of a property add list. The
 * Datas setter swaps in the model data and refreshes the whole list. Position lookup, item count
 * and change notification all filter Properties on Metadata.Visible in one order, so a row
 * position always means the n-th visible property.
 */
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Add
{
    using MILEZO.MOB.Data;
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.UI.Property;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.UI.Common.Controls;

    internal abstract class BaseGritFeedingAddAdapter<TData> : PropertyListAddAdapter
        where TData : class, IFarmModel, new()
    {
        #region Fields

        private ModelData<TData> mDatas;

        #endregion

        #region Properties

        /// <summary>
        /// Null becomes an empty ModelData, so mDatas is set after construction. Only a different
        /// instance triggers NotifyDataSetChanged.
        /// </summary>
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

        #endregion

        #region Constructor

        public BaseGritFeedingAddAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        #endregion

        #region Override methods

        protected override IObjProperty GetItem(int position)
        {
            // For example, with A visible, B hidden and C visible, position 1 returns C.
            return mDatas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (mDatas == null)
                {
                    return 0;
                }
                return mDatas.Properties.Count(p => p.Metadata.Visible);
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            using (var ie = propChangedList.GetEnumerator())
            {
                while (ie.MoveNext())
                {
                    var propId = ie.Current;
                    // Each changed id is looked up among visible properties only. A hidden or
                    // unknown id gives -1 and is skipped.
                    var index = mDatas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                    if (index >= 0)
                    {
                        NotifyItemChanged(index);
                    }
                }
            }
        }

        #endregion
    }
}
