/*
 * Read-only client for the climate values of curve profiles; its only operation lists them,
 * filtered by curve-profile parameters turned into a query.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.CurveProfiles.ClimateValues
{
	public class CurveClimateValueApi : BaseMilezoApi
	{
		public override string ReqUri => "curveprofiles/climatevalues";

		public CurveClimateValueApi(IHttpService httpService, global::MOB.Common.Api.IApiAuthService authService)
		  : base(httpService, authService)
		{
			// Version 2 matches the V2 curve profile contract that the climate value types
			// implement.
			this.Version = 2;
		}

		/// <summary>
		/// Turns the filter into a query dictionary with ToDict, then lets the base class run the
		/// list request.
		/// </summary>
		public Task<ApiEventArgs<ResponseDataContainer<CurveClimateValueResponseData>>> Get(CurveProfileObjsParam reqParam, HttpConfig config, CancellationToken ct) => base.ExecuteGetList<CurveClimateValueResponseData>(reqParam.ToDict(), config, ct);
	}
}
