/*
 * Binds the generic edit adapter to the turkey litter-quality model, passing the model data
 * straight to the base constructor without adding any behaviour.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit
{
    class TurkeyBroilerLitterQualityEditAdapter : BaseLitterQualityEditAdapter<TurkeyBroilerLitterQuality>
    {
        public TurkeyBroilerLitterQualityEditAdapter(ModelData<TurkeyBroilerLitterQuality> datas)
            : base(datas)
        {
        }
    }
}
