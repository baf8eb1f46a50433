/*
 * Adapts a ModelData of farm-model properties to a property list editor, showing only visible
 * properties as rows and mapping each row position back to its property. Edits mark the property
 * dirty in the model. Change notifications arrive as property ids and are turned into row indexes.
 * Rows are read-only when the user lacks the broiler-activity write permission.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Edit
{
    internal class BaseGritFeedingEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get => mDatas;
            set
            {
                // A null assignment is replaced by an empty ModelData, so this setter never leaves
                // Datas null.
                if (value == null)
                {
                    value = new ModelData<TData>();
                }

                // Assigning the same instance again skips the full list refresh.
                if (mDatas != value)
                {
                    mDatas = value;

                    NotifyDataSetChanged();
                }
            }
        }

        public BaseGritFeedingEditAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Positions count visible properties only: with A visible, B hidden and C visible,
            // position 1 returns C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount => Datas == null ? 0 : Datas.Properties.Count(p => p.Metadata.Visible);

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without the write permission every row gets the read-only view type, whatever the
            // base would pick.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            else
            {
                return (int)ViewType.ReadOnly;
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Ids of hidden or unknown properties give -1 and are skipped.
                int index = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }
        }
    }
}
