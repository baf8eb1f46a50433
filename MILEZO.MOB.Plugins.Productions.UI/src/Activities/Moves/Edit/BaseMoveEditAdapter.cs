/*
 * Shows the visible properties of one ModelData object as editable RecyclerView rows. Each
 * position is an index into the Visible-filtered Datas.Properties, so GetItem, ItemCount and
 * NotifyPropertyChanged must filter alike to stay aligned. Edits pass through SetPropertyDirty,
 * which marks the property id dirty on Datas before the base adapter handles it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Edit
{
    internal class BaseMoveEditAdapter<TData> : PropertyListEditAdapter where TData : class, IFarmModel, new ()
    {
        ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                // Not allow set to null
                if (value == null)
                    value = new ModelData<TData>();
                
                // Reference comparison: assigning the same object again skips the refresh, while a
                // new object, including the empty one made for null, redraws every row.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseMoveEditAdapter(ModelData<TData> datas):base()
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position 2 is the third visible property, with hidden ones skipped; ElementAt throws
            // once position reaches the visible count.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null)
                    return 0;

                return Datas.Properties.Where(p => p.Metadata.Visible).Count();
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without the write permission, every row gets view type 12 instead of the base
            // adapter's per-property type.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
                return base.GetItemViewType(position, property);
            return 12;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // The index is taken in the visible list so it matches row positions; hidden or
                // unknown ids give -1 and are skipped.
                int index = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }
        }
    }
}
