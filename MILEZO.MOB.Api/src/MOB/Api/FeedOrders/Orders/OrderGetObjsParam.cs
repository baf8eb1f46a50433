/*
 * Order list filter: adds supplier id and numeric status to the farm filter, sent as
 * feedSupplierId and status.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.FeedOrders.Orders
{
    public class OrderGetObjsParam : GetFarmObjsParam
    {
        [HttpQueryParam("feedSupplierId")]
        public string FeedSupplierId { get; set; }

        [HttpQueryParam("status")]
        public int? Status { get; set; }

        public override QueryParam Clone()
        {
            var result = new OrderGetObjsParam();
            this.FillParam(result);
            return result;
        }

        /// <summary>
        /// Base copies farm and paging filters first; the order fields copy only when the target is
        /// an OrderGetObjsParam.
        /// </summary>
        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);
 
            if (obj is OrderGetObjsParam reqParam)
            {
                reqParam.FeedSupplierId = this.FeedSupplierId;
                reqParam.Status = this.Status;
            }
        }
    }
}
