/*
 * Recycler adapter that lists only the visible properties of a new disinfection record. ItemCount
 * and GetItem both filter Properties by Metadata.Visible, so position n maps to the n-th visible
 * property. Assigning null to Datas substitutes an empty ModelData, and assigning a different
 * instance refreshes the whole list.
 */
using System.Linq;

using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MOB.Common.Data;

using MILEZO.MOB.Core;

using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Property;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Plugins.Houses.Core.Activities.Disinfections;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Disinfections {
    class DisinfectionNewAdapter : PropertyListAddAdapter {
        private ModelData< LocationDisinfection > mDatas;
        public ModelData< LocationDisinfection > Datas {
            get {
                return mDatas;
            }
            set {
                // Replacing null here means GetItem and ItemCount always have an instance to
                // query.
                if (value == null) {
                    value = new ModelData< LocationDisinfection>();
                }
                if (mDatas != value) {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public DisinfectionNewAdapter( ModelData< LocationDisinfection > data, DisinfectionAddController controller ) {
            Datas = data;
        }
        protected override IObjProperty GetItem(int position) {
            // Example: if the properties are visible, hidden, visible, then position 1 skips the
            // hidden one and returns the third property.
            IObjProperty prop = Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
            return prop;
        }

        public override int ItemCount {
            get {
                if (Datas != null) {
                    return Datas.Properties.Count(p => p.Metadata.Visible);
                }
                return 0;
            }
        }


    }
}
