/*
 * Shows the visible properties of a ModelData in an editable list, with every list position
 * counting only properties whose metadata is visible. GetItem, ItemCount and NotifyPropertyChanged
 * all filter the same way, so their positions line up. Dirty marks go both to the data, by
 * property id, and to the base adapter. The view type depends on a write permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Support.V7.App;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    class BaseMoveOutEditAdapter<TData> : PropertyListEditAdapter where TData : class, IFarmModel, new()
    {
        private ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get { return mDatas; }
            // A null value is replaced with an empty ModelData, so Datas is not null once set. The
            // list refreshes only when the reference changes.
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

        public BaseMoveOutEditAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position indexes the visible subset: with properties a, b (hidden), c, d, position 2
            // yields d. A position past that subset throws.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null)
                {
                    return 0;
                }
                else
                {
                    return Datas.Properties.Where(p => p.Metadata.Visible).Count();
                }
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The id is passed to the data whatever isDirty is; only the base call receives the
            // flag.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            else
            {
                // Without the permission, every row gets fixed view type 12 instead of the base
                // adapter's choice.
                return 12;
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (string propId in propChangedList)
            {
                // Ids that are hidden or unknown give -1 and are skipped.
                int position = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (position >= 0)
                {
                    NotifyItemChanged(position);
                }
            }
        }
    }
}
