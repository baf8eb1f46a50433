/*
 * Local record for one water consumption entry: location, total volume, source type and activity
 * tick, plus yes/no flags with free-text comments for additive use and water treatment.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;


namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions
{
    public class LayerCommercialWaterConsumption : BaseFarmModel, IWaterConsumption
    {
        #region IWaterConsumption Properties

        public string LocationId { get; set; }
        public decimal? TotalWaterConsumption { get; set; }
        /// <summary>
        /// Stored as a plain int; the response converter casts the server value into it.
        /// </summary>
        public int? SourceType { get; set; }

        #endregion IWaterConsumption Properties

        public long? ActivityTick { get; set; }

        public bool? Additive { get; set; }
        public string AdditiveComment { get; set; }
        public bool? WaterTreatment { get; set; }
        public string WaterTreatmentComment { get; set; }
        public string Comment { get; set; }
    }
}
