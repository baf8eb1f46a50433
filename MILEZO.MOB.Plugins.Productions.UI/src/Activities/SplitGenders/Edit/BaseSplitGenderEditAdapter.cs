/*
 * Presents the properties of a ModelData as an editable list, showing only those whose metadata
 * marks them visible. GetItem, ItemCount and NotifyPropertyChanged all apply the same Visible
 * filter, so a row position always means an index into that filtered sequence. Assigning Datas
 * swaps null for an empty ModelData and refreshes the whole list only when the data actually
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Edit
{
    internal class BaseSplitGenderEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;

        public ModelData<TData> Datas
        {
            get => this.mDatas;
            set
            {
                if (null == value)
                    value = new ModelData<TData>();
                // Assigning the data already held returns early, so no redundant full refresh is
                // raised.
                if (this.mDatas == value)
                    return;
                this.mDatas = value;
                this.NotifyDataSetChanged();
            }
        }

        public BaseSplitGenderEditAdapter(ModelData<TData> datas)
        {
            this.Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position counts visible properties only, e.g. with properties A (hidden), B, C,
            // position 0 is B.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (null == this.Datas)
                    return 0;
                return this.Datas.Properties.Count(p => p.Metadata.Visible);
            }
        }


        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The change is recorded on the model under the property's metadata id before the base
            // class applies isDirty.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without the broiler write permission every row gets view type 12 in place of the
            // base choice.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
                return base.GetItemViewType(position, property);
            return 12;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Each id is located in the visible list so the index matches GetItem; hidden or
                // unknown ids give -1 and are skipped.
                var index = this.Datas.Properties.Where(p => p.Metadata.Visible).ToList()
                    .FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    base.NotifyItemChanged(index);
                }
            }
        }
    }
}
