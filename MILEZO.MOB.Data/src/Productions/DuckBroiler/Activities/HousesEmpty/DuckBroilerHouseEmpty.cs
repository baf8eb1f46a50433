/*
 * Local model of a duck broiler house-empty activity, adding location, time tick, move-in id and
 * source type to the common farm-model fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty
{
    public class DuckBroilerHouseEmpty: BaseFarmModel, IHouseEmpty
    {
        #region Properties

        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MoveInId { get; set; }
        public int? SourceType { get; set; }

        #endregion
    }
}
