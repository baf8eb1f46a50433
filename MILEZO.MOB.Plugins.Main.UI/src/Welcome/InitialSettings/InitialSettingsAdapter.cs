/*
 * Feeds the initial settings list with one row per visible property of an InitialSettingsData
 * model. Hidden properties are skipped both in the row count and when a position is mapped to a
 * property. The Datas setter turns null into an empty model and redraws only when a different
 * model object is assigned.
 */
using System.Linq;
using Android.Views;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Welcome;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.Welcome.InitialSettings {
    class InitialSettingsAdapter : PropertyListAddAdapter {
        private ModelData<InitialSettingsData> mDatas;
        public ModelData<InitialSettingsData> Datas {
            get {
                return this.mDatas;
            }
            set {
                if(value == null) {
                    value = new ModelData<InitialSettingsData>();
                }

                if(this.mDatas != value) {
                    this.mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public InitialSettingsAdapter(ModelData<InitialSettingsData> data, InitialSettingsController controller) {
            this.Datas = data;
        }

        protected override IObjProperty GetItem(int position) {
            // Filters before ElementAt, so position counts visible properties only. With
            // properties A (visible), B (hidden) and C (visible), ItemCount is 2 and position 1
            // returns C.
            return this.Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount {
            get {
                if(this.Datas == null) return 0;
                return this.Datas.Properties.Count(p => p.Metadata.Visible);
            }
        }
    }
}
