/*
 * Feeds the visible properties of a SiloEditData to the add-screen list, filtering on
 * Metadata.Visible in both the count and the position lookup so that positions line up. Assigning
 * null substitutes an empty SiloEditData, and only assigning a different instance refreshes the
 * list.
 */
using System.Linq;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Add
{
    internal class SiloAddAdapter : PropertyListAddAdapter
    {
        private SiloEditData mDatas;

        public SiloEditData Datas
        {
            get { return mDatas; }
            set
            {
                if (value == null)
                {
                    value = new SiloEditData();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public SiloAddAdapter(SiloEditData data)
        {
            Datas = data;
        }

        /// <summary>
        /// Position indexes the visible subset, so with properties [A visible, B hidden, C
        /// visible], position 1 returns C.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        {
            var item = Datas.SiloModelData.Properties.Where(p => p.Metadata.Visible).ElementAt(position);

            return item;
        }

        public override int ItemCount => Datas != null
            ? Datas.SiloModelData.Properties.Count(p => p.Metadata.Visible)
            : 0;
    }
}
