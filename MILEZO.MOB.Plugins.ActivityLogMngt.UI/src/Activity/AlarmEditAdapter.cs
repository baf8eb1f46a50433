/*
 * Binds a FarmAlarm model's visible properties to the property edit list. Rows are counted and
 * looked up over the same visible-only filter, so positions index into that subset. Edits mark the
 * matching model property dirty. Without write permission, every row is shown read-only.
 */
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System.Linq;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    /// <summary>
    /// Replacing Datas triggers a full refresh; individual edits are recorded through
    /// SetPropertyDirty.
    /// </summary>
    class AlarmEditAdapter : PropertyListEditAdapter
    {
        #region fields

        private ModelData<FarmAlarm> mDatas;
        public ModelData<FarmAlarm> Datas
        {
            get => mDatas;
            set
            {
                // Null becomes an empty model, so the setter never stores null. The constructor
                // assigns directly, which is why ItemCount still checks for null.
                if (value == null) { value = new ModelData<FarmAlarm>(); }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }
        #endregion

        public AlarmEditAdapter(ModelData<FarmAlarm> datas)
        {
            mDatas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position counts only visible properties: with [A visible, B hidden, C visible],
            // position 1 returns C.
            return mDatas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.Properties.Where(p => p.Metadata.Visible).Count();
                }
                return 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Marks the property dirty on the model by its metadata id, whatever the value of
            // isDirty, then lets the base adapter update its own state.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without WRITE_FARM_ACTIVITY, the base view type is never used and each row renders
            // as ReadOnly.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            return (int)ViewType.ReadOnly;
        }
    }
}
