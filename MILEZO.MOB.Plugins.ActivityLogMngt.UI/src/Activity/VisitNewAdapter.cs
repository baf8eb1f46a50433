/*
 * Supplies the properties of a new farm visit to the shared add-list adapter. Row positions index
 * only the visible properties, and the data it holds is never set to null through the setter.
 */
using System.Linq;

using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core;
using MILEZO.MOB.Data.Farms;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    class VisitNewAdapter : PropertyListAddAdapter
    {
        #region --- Properties ---

        private ModelData<FarmVisit> mDatas;
        public ModelData<FarmVisit> Datas
        {
            get { return mDatas; }
            set
            {
                // Do not let anyone set null value
                if (value == null) { value = new ModelData<FarmVisit>(); }

                // Reference comparison, so only a different instance triggers
                // NotifyDataSetChanged.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region --- Contructors ---

        public VisitNewAdapter(ModelData<FarmVisit> data, VisitAddController controller, string houseId)
        {
            // Goes through the Datas setter, so a null argument becomes an empty ModelData and
            // ItemCount starts at 0.
            Datas = data;
        }

        #endregion

        #region --- Overrides ---

        protected override IObjProperty GetItem(int position)
        {
            // Uses the same visible-only filter as ItemCount: with A hidden and B visible,
            // position 0 returns B.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.Properties.Count(p => p.Metadata.Visible);
                }

                return 0;
            }
        }
        #endregion
    }
}
