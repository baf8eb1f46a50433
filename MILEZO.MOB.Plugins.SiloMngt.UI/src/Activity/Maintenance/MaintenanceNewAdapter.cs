/*
 * Presents the visible properties of a SiloMaintenanceData to PropertyListAddAdapter, mapping
 * position n to the n-th property whose metadata is visible.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using System;
using System.Linq;
using MILEZO.MOB.Plugins.SiloMngt.Core.Maintenances;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance {
    class MaintenanceNewAdapter : PropertyListAddAdapter {
        SiloMaintenanceData mDatas;

        public SiloMaintenanceData Datas {
            get {
                return mDatas;
            }
            set {
                // A null value becomes an empty SiloMaintenanceData, and a refresh is raised only
                // when the reference changes.
                if (value == null) {
                    value = new SiloMaintenanceData();
                }

                if (mDatas != value) {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public MaintenanceNewAdapter(SiloMaintenanceData data) {
            // Because this goes through the setter, a null argument is replaced with empty data,
            // so Datas is never null after construction.
            Datas = data;
        }

        override protected IObjProperty GetItem(int position) {
            // The filter runs on every call, so each lookup scans the list up to the requested
            // position.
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
    }
}
