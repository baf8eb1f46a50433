using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Cleaning
{
    /// <summary>
    /// Lists the visible properties of a cleaning entry being created.
    /// </summary>
    internal class CleaningNewAdapter : PropertyListAddAdapter
    {
        private ModelData<SiloCleaning> mDatas;

        public ModelData<SiloCleaning> Datas
        {
            get => mDatas;
            set
            {
                // A null value is replaced with an empty model, so GetItem and ItemCount never see
                // null.
                if (value == null)
                {
                    value = new ModelData<SiloCleaning>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public CleaningNewAdapter(ModelData<SiloCleaning> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The position counts visible properties only; this matches ItemCount.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount =>
            Datas?.Properties.Count(p => p.Metadata.Visible) ?? 0;
    }
}
