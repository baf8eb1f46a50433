/*
 * Feeds the property-list editor with the visible properties of one pest control record, so list
 * positions count only visible entries. It forwards dirty notifications into the record's data.
 * Without write permission it gives every row one fixed view type.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Views;

using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.PestControls
{
    internal class PestControlEditAdapter : PropertyListEditAdapter
    {
        #region Variables

        ModelData<LocationPestControl> mDatas;

        #endregion

        #region Properties

        public ModelData<LocationPestControl> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty data set, and the list is refreshed only when
                // the reference actually changes.
                if (value == null)
                    value = new ModelData<LocationPestControl>();

                if (mDatas != value)
                {
                    mDatas = value;

                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Constructors

        public PestControlEditAdapter(ModelData<LocationPestControl> datas) : base()
        {
            mDatas = datas;
        }

        #endregion

        #region Methods

        protected override IObjProperty GetItem(int position)
        {
            // Position indexes the visible subset: with properties A (visible), B (hidden), C
            // (visible), position 1 returns C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                // The constructor stores its argument without the null check the setter applies,
                // so Datas can be null here.
                if (Datas == null)
                    return 0;

                return Datas.Properties.Count(p => p.Metadata.Visible);
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The record's data is marked dirty by the property's metadata id before the base
            // class handles the notification.
            Datas.SetDirty(property.Metadata.Id);

            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
                return base.GetItemViewType(position, property);

            return 12;
        }

        #endregion
    }
}
