/*
 * Lists the visible properties of a new pest control record for the add screen. Visible-only
 * filtering drives both row lookup and row count. The fragment swaps in new model data through the
 * Datas setter.
 */
using System.Linq;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Houses.Core.Activities.PestControls;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.PestControls
{
    internal class PestControlNewAdapter : PropertyListAddAdapter
    {
        #region Binded Properties

        private ModelData<LocationPestControl> mDatas;

        public ModelData<LocationPestControl> Datas {
            get { return mDatas; }
            set {
                // Null becomes an empty model so GetItem and ItemCount have properties to read.
                if (value == null)
                    value = new ModelData<LocationPestControl>();

                if (mDatas != value) {
                    mDatas = value;

                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Constructors

        public PestControlNewAdapter(
            ModelData<LocationPestControl> data,
            PestControlAddController controller
        ) {
            // Goes through the setter, so a null argument is replaced by an empty model here too.
            Datas = data;
        }

        #endregion

        #region Adapter Overrides

        /// <summary>
        /// Position counts only visible properties, matching ItemCount.
        /// </summary>
        protected override Data.Property.IObjProperty GetItem(int position)
        { return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position); }

        public override int ItemCount
        { get { return Datas?.Properties.Count(p => p.Metadata.Visible) ?? 0; } }

        #endregion
    }
}
