/*
 * Presents the visible properties of a hardware-issue model as editable list rows. Each row
 * position maps into the visible subset of the model's properties. Edits mark the matching
 * property dirty in the model. The row view type depends on whether the user holds the
 * farm-activity write permission.
 */
using Android.Views;
using Android.Widget;

using System;
using System.Linq;

using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Permissions;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    class HardwareIssueEditAdapter : PropertyListEditAdapter
    {
        private ModelData<FarmHardwareIssue> mDatas;

        public ModelData<FarmHardwareIssue> Datas
        {
            get { return mDatas; }
            set
            {
                // A null model is replaced by an empty one. The list is refreshed only when the
                // reference changes.
                if (value == null)
                {
                    value = new ModelData<FarmHardwareIssue>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public HardwareIssueEditAdapter(ModelData<FarmHardwareIssue> datas)
        {
            mDatas = datas;
        }

        /// <summary>
        /// The position counts visible properties only. For example, with properties A visible, B
        /// hidden and C visible, position 1 returns C.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        {
            return Datas.Properties
                .Where(p => p.Metadata.Visible)
                .ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                // The constructor stores datas as given, so the count falls back to 0 when it is
                // null.
                return Datas != null ? Datas.Properties.Count(p => p.Metadata.Visible) : 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The property is marked in the model by its metadata id before the base adapter
            // handles the dirty state.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            else
            {
                // Without write permission every row uses view type 12 instead of the type the
                // base adapter would choose.
                return 12;
            }
        }
    }
}
