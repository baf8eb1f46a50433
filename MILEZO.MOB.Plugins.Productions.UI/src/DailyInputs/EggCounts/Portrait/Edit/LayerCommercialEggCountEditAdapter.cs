/*
 * Binds layer-commercial egg count data to the shared egg-count edit adapter; it adds nothing of
 * its own and passes the given data straight to the base constructor.
 */
using Android.Content;
using Android.Views;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.UI.Property.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Edit
{
    internal class LayerCommercialEggCountEditAdapter 
        : BaseEggCountEditAdapter<LayerCommercialEggCount>
    {
        public LayerCommercialEggCountEditAdapter(EggCountData<LayerCommercialEggCount> datas) : base(datas)
        {

        }
    }
}
