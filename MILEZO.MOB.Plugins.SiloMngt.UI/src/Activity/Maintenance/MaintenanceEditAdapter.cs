/*
 * Feeds the properties of a SiloMaintenanceData to the base PropertyListEditAdapter, showing only
 * those whose metadata is marked visible. Position n maps to the n-th visible property, so GetItem
 * and ItemCount must use the same filter. Each dirty notification records the property's metadata
 * id in the data's DirtyIdList before the base handling runs. Without the write-silo-activity
 * permission, every row gets view type 12 instead of the base type.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System;
using System.Linq;
using MILEZO.MOB.Plugins.SiloMngt.Core.Activity.Maintenances.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.SiloMngt.Core.Maintenances;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance {
    class MaintenanceEditAdapter : PropertyListEditAdapter {
        SiloMaintenanceData mDatas;

        public SiloMaintenanceData Datas {
            get {
                return mDatas;
            }
            set {
                // Null is replaced by an empty SiloMaintenanceData, and the list is refreshed only
                // when the reference actually changes.
                if (value == null) {
                    value = new SiloMaintenanceData();
                }

                if (mDatas != value) {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public MaintenanceEditAdapter(SiloMaintenanceData datas) {
            // The constructor assigns the field directly, so a null argument stays null and no
            // refresh is raised, unlike the setter; ItemCount's null check covers this case.
            mDatas = datas;
        }

        override protected IObjProperty GetItem(int position) {
            // Example: with properties A (visible), B (hidden) and C (visible), position 1 returns
            // C.
            return Datas.MaintenanceProperties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        override public int ItemCount {
            get {
                if (Datas != null) {
                    return Datas.MaintenanceProperties.Where(p => p.Metadata.Visible).Count();
                }

                return 0;
            }
        }
        protected override void SetPropertyDirty(IObjProperty property, bool isDirty) {
            // The id is added on every call, whatever the value of isDirty.
            Datas.DirtyIdList.Add(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        override protected int GetItemViewType(int position, IObjProperty property) {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY)) {
                return base.GetItemViewType(position, property);
            }

            return 12;
        }
    }
}
