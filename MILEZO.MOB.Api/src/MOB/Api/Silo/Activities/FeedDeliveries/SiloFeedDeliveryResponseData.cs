/*
 * Feed delivery as returned by SiloFeedDeliveryApi. Unlike in the request, every id, Amount and
 * ActivityTick are non-nullable, and FarmId is added. IsObsolete, IsDeleted and the four stamps
 * are explicit interface members forwarding to the base class, so the interfaces and the base
 * share one stored value for each.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Silo.V1;
namespace MILEZO.MOB.Api.Silo.Activities.FeedDeliveries
{
    public class SiloFeedDeliveryResponseData
        : BaseResponseDto
        , ISiloFeedDeliveryResponseData
    {
        #region ISiloFeedDeliveryResponseData Members

        public System.Guid Id { get; set; }
        public System.Guid SiloId { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid FeedSupplierId { get; set; }
        public System.Guid ComponentId { get; set; }
        public System.Decimal Amount { get; set; }
        public string SupplyNo { get; set; }
        public long ActivityTick { get; set; }

        #endregion

        #region ISiloFeedDeliveryResponseData Members

        /// <summary>
        /// Through ISiloFeedDeliveryResponseData these flags read and write the base-class values,
        /// so both views always agree.
        /// </summary>
        bool ISiloFeedDeliveryResponseData.IsObsolete
        {
            get { return base.IsObsolete; }
            set { base.IsObsolete = value; }
        }

        bool ISiloFeedDeliveryResponseData.IsDeleted
        {
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

        #endregion

        #region IBaseResponseData Members

        /// <summary>
        /// The stamp accessors here store nothing; each forwards to the base member of the same
        /// name.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get { return base.Ctime; }
            set { base.Ctime = value; }
        }

        long IBaseResponseData.Mtime
        {
            get { return base.Mtime; }
            set { base.Mtime = value; }
        }

        System.Guid IBaseResponseData.Cby
        {
            get { return base.Cby; }
            set { base.Cby = value; }
        }

        System.Guid IBaseResponseData.Mby
        {
            get { return base.Mby; }
            set { base.Mby = value; }
        }

        #endregion
    }
}
