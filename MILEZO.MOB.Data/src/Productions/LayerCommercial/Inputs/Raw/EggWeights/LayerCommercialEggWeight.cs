/*
 * Local record of one egg-weighing entry: location id, activity tick, how many eggs were weighed
 * and their total weight. The numeric fields are nullable, so missing values stay null.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights
{
    public class LayerCommercialEggWeight : BaseFarmModel, Common.Inputs.Raw.EggWeights.IEggWeight
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public int? NumOfWeighedEggs { get; set; }
        public decimal? TotalWeight { get; set; }
    }
}
