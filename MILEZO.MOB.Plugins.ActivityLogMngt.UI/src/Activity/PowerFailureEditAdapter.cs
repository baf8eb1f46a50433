/*
 * Lists the visible properties of a power failure model for editing and marks the model dirty as
 * properties change. When the user lacks write permission for farm activities, every row is shown
 * read-only.
 */
using System;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    /// <summary> Power Failure Edit Adapter. </summary>
    internal class PowerFailureEditAdapter : PropertyListEditAdapter
    {
        private ModelData<FarmPowerFailure> mDatas;
        public ModelData<FarmPowerFailure> Datas
        {
            get { return mDatas; }
            set
            {
                // Null becomes an empty model so the adapter always has properties to count; the
                // constructor stores its argument as given, which is why ItemCount still checks
                // for null.
                if (value == null)
                {
                    value = new ModelData<FarmPowerFailure>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public PowerFailureEditAdapter(ModelData<FarmPowerFailure> datas)
        {
            mDatas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Filters the same way ItemCount does so positions line up: with A visible, B hidden
            // and C visible, the count is 2 and position 1 returns C.
            return (Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position));
        }
        public override int ItemCount
        {
            get
            {
                return (Datas != null) ? Datas.Properties.Count(p => p.Metadata.Visible) : 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Records the change on the model under the property's metadata id before the base
            // handling runs.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        #region - Order View Types -
        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without write permission, every row gets the read-only view type, whatever the
            // property.
            if(MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY))
                return (base.GetItemViewType(position, property));
            else
                return ((int)ViewType.ReadOnly);
        }
        #endregion
    }
}
