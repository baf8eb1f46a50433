/*
 * Lists feed suppliers from feedmanagement/suppliers; unlike the resource APIs it derives from the
 * plain base and offers only this read.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.FeedOrders.FMSuppliers
{
    public class FMSupplierApi : BaseMilezoApi
    {
        public override string ReqUri => "feedmanagement/suppliers";

        public FMSupplierApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

        /// <summary>
        /// ToDict drops null filters from the query.
        /// </summary>
        public Task<ApiEventArgs<ResponseDataContainer<FMSupplierResponseData>>> Get(GetObjsParam reqParam, HttpConfig config, CancellationToken ct) =>
            ExecuteGetList<FMSupplierResponseData>(reqParam.ToDict(), config, ct);
    }
}
