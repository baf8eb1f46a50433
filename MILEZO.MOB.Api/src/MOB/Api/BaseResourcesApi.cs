/*
 * Gives a resource endpoint five standard calls: a filtered list, fetch by id, create, replace and
 * delete. Each call forwards to an inherited Execute helper, and those helpers work against the
 * subclass's ReqUri. A concrete API therefore only supplies its route and three type arguments:
 * the response model, the request body and a GetObjsParam-derived filter.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api
{
    public abstract class BaseResourcesApi<TResponseData, TRequestData, TGetObjsParam> : BaseMilezoApi where TGetObjsParam : GetObjsParam
    {
        protected BaseResourcesApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<ResponseDataContainer<TResponseData>>> Get(TGetObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            // The filter is flattened through ToDict before the list helper sees it, so only the
            // entries ToDict produces reach the request; a null reqParam throws here.
            return ExecuteGetList<TResponseData>(reqParam.ToDict(), config, ct);
        }

        public Task<ApiEventArgs<TResponseData>> GetById(string id, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetById<TResponseData>(id, config, ct);
        }

        public Task<ApiEventArgs<TResponseData>> Post(TRequestData data, HttpConfig config, CancellationToken ct)
        {
            return ExecutePost<TRequestData, TResponseData>(data, config, ct);
        }

        public Task<ApiEventArgs<TResponseData>> Put(string id, TRequestData data, HttpConfig config, CancellationToken ct)
        {
            return ExecutePut<TRequestData, TResponseData>(id, data, config, ct);
        }

        /// <summary>
        /// Delete returns the raw string payload rather than a model, and its DeleteParam is passed
        /// straight through without ToDict.
        /// </summary>
        public Task<ApiEventArgs<string>> Delete(string id, DeleteParam reqParam, HttpConfig config, CancellationToken ct)
        {
            return ExecuteDelete(id, reqParam, config, ct);
        }
    }
}
