/*
 * Shows one model's data as rows of an editable property list, made from the properties whose
 * Metadata.Visible is set. GetItem, ItemCount and NotifyPropertyChanged all filter Properties the
 * same way and in the same order, so row n is the n-th visible property. An edited property is
 * marked dirty on the model data by its id. The row view type also depends on the broiler activity
 * write permission.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit
{
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.UI.Property;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Data.Permissions;

    using System.Collections.Generic;
    using System.Linq;

    internal class BaseCampylobacterEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, IFarmModel, new()
    {
        #region Fields

        private ModelData<TData> mDatas;

        #endregion

        #region Properties

        /// <summary>
        /// A null value is replaced by an empty ModelData, so mDatas is not null once the
        /// constructor has run. Assigning the instance already held raises no data set change.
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

        public BaseCampylobacterEditAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        #endregion

        #region Override methods

        protected override IObjProperty GetItem(int position)
        {
            // For example, with A visible, B hidden and C visible, position 1 returns C and B has
            // no position.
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

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The model data records the change by property id before the base handling runs.
            mDatas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without the write permission every row gets view type 12 instead of the type the
            // base would choose for the property.
            if (!MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                return 12;
            }
            return base.GetItemViewType(position, property);
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            using (var ie = propChangedList.GetEnumerator())
            {
                while (ie.MoveNext())
                {
                    var propId = ie.Current;
                    // Each id is mapped to its visible position. Ids of hidden or unknown
                    // properties give -1 and no row is refreshed for them.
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
