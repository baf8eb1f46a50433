/*
 * Feeds a property-list edit screen for a feed delivery. Rows are the visible entries of
 * FeedDeliveryProperties, and a row's position is found again by matching its metadata Id within
 * that visible list. Marking a property dirty records its Id in DirtyIdList, and a change to the
 * amount also redraws the new-fill-level row. Without the silo-activity write permission, every
 * row gets the same fixed view type.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries;
using System.Linq;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery
{
    class FeedDeliveryEditAdapter : PropertyListEditAdapter
    {
        private FeedDeliveryData mDatas;
        public FeedDeliveryData Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment is replaced by an empty FeedDeliveryData, and the list is
                // redrawn only when the reference changes.
                if (value == null)
                {
                    value = new FeedDeliveryData();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }
        public FeedDeliveryEditAdapter(FeedDeliveryData datas)
        {
            // Set straight on the field, so no redraw is raised and a null argument stays null;
            // ItemCount then reports 0.
            mDatas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Positions count visible properties only: with A visible, B hidden and C visible,
            // position 1 is C.
            return Datas.FeedDeliveryProperties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null)
                {
                    return 0;
                }
                return Datas.FeedDeliveryProperties.Where(p => p.Metadata.Visible).Count();
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The Id is recorded before the base call, whatever the isDirty flag is.
            Datas.DirtyIdList.Add(property.Metadata.Id);

            if (property.Metadata.Id == Data.Silos.Activities.FeedDeliveries.Property.AmountProperty.METADATA_ID)
            {
                var newFill = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == NewFillLevelProperty.METADATA_ID);
                if (newFill != null)
                {
                    var index = GetAdaptorIndexFromData(newFill);
                    NotifyItemChanged(index);
                }
            }

            base.SetPropertyDirty(property, isDirty);
        }
                
        private int GetAdaptorIndexFromData(IObjProperty property)
        {
            var visibleList = Datas.FeedDeliveryProperties.Where(p => p.Metadata.Visible).ToList();
            // FindIndex gives -1 when the property is not visible.
            return visibleList.FindIndex(p => p.Metadata.Id == property.Metadata.Id);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (Data.Permissions.MilezoPermissionUtil.HasPermission(Data.Permissions.MilezoPermissionUtil.WRITE_SILO_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            
            return 12;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Ids with no matching property are skipped.
                var prop = Datas.FeedDeliveryProperties.Find(p => p.Metadata.Id == propId);
                if (prop != null)
                {
                    int index = GetAdaptorIndexFromData(prop);
                    NotifyItemChanged(index);
                }
            }
        }
    }
}
