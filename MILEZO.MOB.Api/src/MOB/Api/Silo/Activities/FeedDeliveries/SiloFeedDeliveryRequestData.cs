/*
 * Payload for a feed delivery into a silo: silo, supplier and component ids, amount, supply number
 * and ActivityTick. Each is nullable, so unset fields stay null, and further fields come from
 * BaseSyncRequestData.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V1;
namespace MILEZO.MOB.Api.Silo.Activities.FeedDeliveries
{
    public class SiloFeedDeliveryRequestData
        : BaseSyncRequestData
        , ISiloFeedDeliveryRequestData
    {
        #region ISiloFeedDeliveryRequestData Members

        public System.Guid? Id { get; set; }
        public System.Guid? SiloId { get; set; }
        public System.Guid? FeedSupplierId { get; set; }
        public System.Guid? ComponentId { get; set; }
        public System.Decimal? Amount { get; set; }
        public string SupplyNo { get; set; }
        public long? ActivityTick { get; set; }

        #endregion

    }
}
