/*
 * Binds light input records to the production/lightinputs path and defines their request and
 * response shapes. The base class supplies the resource calls, typed by these two classes and
 * GetObsFarmObjsParam. LightInputApi adds a Post that sends a whole list in one call and returns
 * the list of stored results.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.ProductionMgmt.Web.V1;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Productions.LightInputs {
    public class LightInputApi: BaseResourcesApi<LightInputResponseData, LightInputRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "production/lightinputs";
        public LightInputApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
        /// <summary>
        /// Passes list types for both the body and the result to the inherited ExecutePost, so
        /// several inputs travel in a single request instead of one request per record.
        /// </summary>
        public Task<ApiEventArgs<List<LightInputResponseData>>> Post(List<LightInputRequestData> data, HttpConfig config, CancellationToken ct) => ExecutePost<List<LightInputRequestData>, List<LightInputResponseData>>(data, config, ct);
    }
    
    public class LightInputRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, Shared.Plugins.ProductionMgmt.Web.V1.ILightRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        public System.Guid? MoveInId { get; set; }
        public int? Batchday { get; set; }
        public int? StartTime { get; set; }
        public int? EndTime { get; set; }
        public int? Intensity { get; set; }
    }

    /// <summary>
    /// Carries the request fields as non-nullable values and adds FarmId and SourceType, which the
    /// request does not have.
    /// </summary>
    public class LightInputResponseData : BaseResponseDto, Shared.Plugins.ProductionMgmt.Web.V1.ILightResponseDto
    {
        public System.Guid Id { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid LocationId { get; set; }
        public System.Guid MoveInId { get; set; }
        public int Batchday { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public int Intensity { get; set; }
        public MILEZO.Shared.Core.Enums.SourceType SourceType { get; set; }
    }
}
