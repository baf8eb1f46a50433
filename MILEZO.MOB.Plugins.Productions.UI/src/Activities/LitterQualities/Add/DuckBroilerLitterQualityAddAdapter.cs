/*
 * Binds the generic add adapter to the duck and turkey litter-quality models. Neither class adds
 * behaviour, so visibility filtering and row refreshes all come from the shared base.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Add
{
    /// <summary>
    /// The model data is passed straight to the base constructor, whose Datas setter replaces null
    /// with an empty model.
    /// </summary>
    class DuckBroilerLitterQualityAddAdapter : BaseLitterQualityAddAdapter<DuckBroilerLitterQuality>
    {
        public DuckBroilerLitterQualityAddAdapter(ModelData<DuckBroilerLitterQuality> datas)
            : base(datas)
        {
        }
    }

    class TurkeyBroilerLitterQualityAddAdapter : BaseLitterQualityAddAdapter<TurkeyBroilerLitterQuality>
    {
        public TurkeyBroilerLitterQualityAddAdapter(ModelData<TurkeyBroilerLitterQuality> datas)
            : base(datas)
        {
        }
    }
}
