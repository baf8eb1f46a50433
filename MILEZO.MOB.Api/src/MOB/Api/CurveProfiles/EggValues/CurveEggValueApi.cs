/*
 * Read-only client for the egg values of curve profiles; its only operation lists them, filtered
 * by curve-profile parameters turned into a query.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.CurveProfiles.EggValues
{
	public class CurveEggValueApi : BaseMilezoApi
	{
		public override string ReqUri => "curveprofiles/eggvalues";

		public CurveEggValueApi(IHttpService httpService, global::MOB.Common.Api.IApiAuthService authService)
		  : base(httpService, authService)
		{
			// Version 1 matches the V1 curve profile contract of the egg value types, unlike the
			// V2 climate value client.
			this.Version = 1;
		}

		public Task<ApiEventArgs<ResponseDataContainer<CurveEggValueResponseData>>> Get(CurveProfileObjsParam reqParam, HttpConfig config, CancellationToken ct) => base.ExecuteGetList<CurveEggValueResponseData>(reqParam.ToDict(), config, ct);
	}
}
