using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection
{
    /// <summary>
    /// Lists the visible properties of a disinfection entry being created.
    /// </summary>
    internal class DisinfectionNewAdapter : PropertyListAddAdapter
    {
        private ModelData<SiloDisinfection> mDatas;

        public ModelData<SiloDisinfection> Datas
        {
            get => mDatas;
            set
            {
                // A null value is replaced with an empty model, so GetItem and ItemCount never see
                // null.
                if (value == null)
                {
                    value = new ModelData<SiloDisinfection>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public DisinfectionNewAdapter(ModelData<SiloDisinfection> datas)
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
